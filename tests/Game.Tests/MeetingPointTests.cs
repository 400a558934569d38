using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// The boot path's meeting points, where one class sends a value and another waits for it: the
    /// login event, the boot-complete event and a failed version check. The game server here is a
    /// listener on this machine that answers every request with 500.
    /// </summary>
    public class MeetingPointTests : IDisposable
    {
        /// <summary>
        /// Closing this listener in Dispose makes the blocked GetContext in Serve throw one of the
        /// exceptions it catches, which ends that thread.
        /// </summary>
        private readonly HttpListener _server = new HttpListener();
        private readonly List<BootEventType> _bootEvents = new List<BootEventType>();
        /// <summary>
        /// The serving thread writes this with Interlocked.Increment and the test reads it with
        /// Volatile.Read, because the two run on different threads.
        /// </summary>
        private int _versionRequests;

        public MeetingPointTests()
        {
            // The game reads Assets/ relative to the working directory: the repo root.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(Path.GetTempPath(), "MeetingPointTests"));
            Directory.CreateDirectory(Application.persistentDataPath);
            EngineHost.Reset();

            // Binding to port 0 lets the OS choose a free port; the probe is stopped at once so
            // the HttpListener can take that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _server.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", port.ToString());
            // The port variable must be set before this call; one MoveNext runs the refresh only
            // up to its first yield.
            BuildInfo.RefreshConfiguration().MoveNext();
        }

        public void Dispose()
        {
            Messenger.Default.Unregister(this);
            _server.Close();
            // Clearing the port and refreshing again keeps later tests from reaching this test's
            // closed listener.
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
            BuildInfo.RefreshConfiguration().MoveNext();
            EngineHost.Reset();
        }

        [Fact]
        public void LoginCompletedEndsTheLoginStep()
        {
            ServiceLocator.Register<IAuthenticationService>(new AuthenticationService());
            new GameObject("LoginView").AddComponent<LoginView>();
            IEnumerator step = new LoginBootStep().Run();

            // The step asks the login view to log in, then waits.
            Assert.True(step.MoveNext());
            // A second true means the step is still waiting, because no LoginEvent has been sent
            // yet.
            Assert.True(step.MoveNext());

            // What LoginController sends once the login has succeeded.
            Messenger.Default.Send(new LoginEvent(LoginEventType.LoginCompleted));

            // False here shows the step ended in response to the event.
            Assert.False(step.MoveNext());
        }

        [Fact]
        public void BootCompletedHidesTheLoadingScreen()
        {
            GameObject screenObject = new GameObject("Prefab_LoadingScreen");
            // The object stays inactive until every serialized field and LoadingRoot are filled,
            // and is activated only then.
            screenObject.SetActive(false);
            var screen = screenObject.AddComponent<LoadingScreenComponent>();
            foreach (FieldInfo field in typeof(LoadingScreenComponent).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.IsDefined(typeof(SerializeField), false))
                {
                    var widget = new GameObject(field.Name);
                    widget.transform.parent = screenObject.transform;
                    // A GameObject field gets the child object itself; any other field type gets a
                    // new component of that type added to the child.
                    field.SetValue(screen, field.FieldType == typeof(GameObject) ? widget : (object)widget.AddComponent(field.FieldType));
                }
            }
            screen.LoadingRoot = new GameObject("LoadingRoot");
            screenObject.SetActive(true);
            Messenger.Default.Register<BootEvent>(this, OnBootEvent);

            // A scene whose boot has nothing to run: its BootComponent completes in its first frame.
            new GameObject("Boot").AddComponent<BootComponent>().BootProcedureType = BootComponent.BootProcedures.Connection;
            EngineHost.Frames(3, 0.02f);

            // The order is checked as well as the contents: BootCompleted has to come before
            // LoadingCompleted.
            Assert.Equal(new[] { BootEventType.BootCompleted, BootEventType.LoadingCompleted }, _bootEvents);
            Assert.False(screen.LoadingRoot.activeSelf);
            // The screen may sleep again once the boot is done.
            Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
        }

        [Fact]
        public void AFailedVersionCheckOffersARetryInsteadOfGoingOn()
        {
            ServiceLocator.Register<IKillSwitchService>(new KillSwitchService());
            ServiceLocator.Register<IVersionService>(new VersionService());
            var popup = new GameObject("ConnectionError").AddComponent<UIPopupConnectionError>();
            // The popup starts closed, so its becoming active is the sign that the failure was
            // shown.
            popup.Close();

            var step = new Lorrorio.Core.Task(new CheckUpdateVersion().Run());
            // The wait stops after 10 seconds of wall-clock time even if the popup never shows.
            RunFramesUntil(() => popup.gameObject.activeSelf, 10);

            Assert.True(popup.gameObject.activeSelf);
            Assert.True(step.Running);
            // Exactly one request with "/version/" in its path has reached the listener so far.
            Assert.Equal(1, Volatile.Read(ref _versionRequests));

            // Retry: the check runs again and fails again; the boot still does not go on.
            popup.OnCenterButtonClick();
            // The click closes the popup at once; only the second failed check opens it again.
            Assert.False(popup.gameObject.activeSelf);
            RunFramesUntil(() => popup.gameObject.activeSelf, 10);

            Assert.True(step.Running);
            Assert.Equal(2, Volatile.Read(ref _versionRequests));
        }

        private void OnBootEvent(BootEvent bootEvent)
        {
            _bootEvents.Add(bootEvent.Type);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _server.GetContext();
                    // Only version paths are counted, but every request gets a 500 and is closed.
                    if (context.Request.Url.AbsolutePath.Contains("/version/"))
                    {
                        Interlocked.Increment(ref _versionRequests);
                    }
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
