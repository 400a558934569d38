using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start as host/ runs it: from BootScene, against the game server stand-in in a child process.
    /// A new guest holds no characters, so no tutorial fight is queued: the boots are the login scene's
    /// and the world map's, the second ending on the loading screen's tap.
    /// </summary>
    public class BootTests : IDisposable
    {
        private readonly Process _server;

        public BootTests()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(Path.GetTempPath(), "BootTests", Guid.NewGuid().ToString("N")));

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string built = Path.Combine(dir.FullName, "stubs", "GameServer", "bin", "Debug", "net10.0", "GameServer.dll");
            var start = File.Exists(built)
                ? new ProcessStartInfo("dotnet", "\"" + built + "\" " + port)
                : new ProcessStartInfo("dotnet", "run --project stubs/GameServer -- " + port);
            start.WorkingDirectory = dir.FullName;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            _server = Process.Start(start);
            _server.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", port.ToString());
            BuildInfo.RefreshConfiguration().MoveNext();
        }

        public void Dispose()
        {
            _server.Kill();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
            BuildInfo.RefreshConfiguration().MoveNext();
            EngineHost.Reset();
        }

        [Fact]
        public void BootSceneLogsANewGuestInLoadsTheGameDataAndBootsTheWorldMapUpToTheTap()
        {
            int bootsCompleted = 0;
            int loadingsCompleted = 0;
            Messenger.Default.Register<BootEvent>(this, e =>
            {
                bootsCompleted += e.Type == BootEventType.BootCompleted ? 1 : 0;
                loadingsCompleted += e.Type == BootEventType.LoadingCompleted ? 1 : 0;
            });
            GameHost.Start();
            for (int frame = 0; frame < 1800 && loadingsCompleted < 2; frame++)
            {
                GameHost.Frame();
            }
            Messenger.Default.Unregister<BootEvent>(this);

            Assert.True(DataManager.Instance.Account.Is_new);
            Assert.NotNull(DataManager.Instance.CurrentPlayer);
            Assert.True(DataManager.Instance.DataLoaded);
            Assert.Equal(Scene.WorldGameScene, Application.loadedLevelName);
            Assert.Equal(2, bootsCompleted);
            Assert.True(GameHost.Tapped);
            Assert.Equal(2, loadingsCompleted);
        }
    }
}
