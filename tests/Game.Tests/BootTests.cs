using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Host;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start as host/ runs it: from BootScene, against the game server stand-in in a child process.
    /// </summary>
    public class BootTests : IDisposable
    {
        /// <summary>The first fight LoginController sends a new crew to (the main quest's harbour encounter).</summary>
        private const string TutorialEncounterId = "8b0ab686-efdf-4643-8110-bfb2d48d03b7";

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
        public void BootSceneLogsANewGuestInLoadsTheGameDataAndTakesItToItsFirstFight()
        {
            GameHost.Start();
            for (int frame = 0; frame < 1800 && Application.loadedLevelName != Scene.MainGameScene; frame++)
            {
                GameHost.Frame();
            }

            Assert.NotNull(DataManager.Instance.Account);
            Assert.True(DataManager.Instance.Account.Is_new);
            Assert.NotNull(DataManager.Instance.CurrentPlayer);
            Assert.True(DataManager.Instance.DataLoaded);
            Assert.Equal(Scene.MainGameScene, Application.loadedLevelName);
            Assert.Equal(TutorialEncounterId, TransitionManager.Instance.Encounter.Id);
        }
    }
}
