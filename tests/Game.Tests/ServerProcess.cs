using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The game server stand-in as a child process on a free loopback port, run from the repo root, with the game's
    /// settings pointed at it and the game's local state in a folder of its own. Dispose stops it and resets the engine.
    /// </summary>
    internal sealed class ServerProcess : IDisposable
    {
        private readonly Process _process;

        public ServerProcess(string stateFolder)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(Path.GetTempPath(), stateFolder, Guid.NewGuid().ToString("N")));

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string built = Path.Combine(dir.FullName, "stubs", "GameServer", "bin", "Debug", "net10.0", "GameServer.dll");
            var start = File.Exists(built)
                ? new ProcessStartInfo("dotnet", "\"" + built + "\" " + Port)
                : new ProcessStartInfo("dotnet", "run --project stubs/GameServer -- " + Port);
            start.WorkingDirectory = dir.FullName;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardInput = true;
            _process = Process.Start(start);
            _process.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", Port.ToString());
            BuildInfo.RefreshConfiguration().MoveNext();
        }

        /// <summary>The loopback port the server listens on.</summary>
        public int Port { get; }

        /// <summary>Moves the server's clock on by the given time, as the server reads it from its standard input.</summary>
        public void MoveClock(TimeSpan by)
        {
            _process.StandardInput.WriteLine(by.ToString("c"));
            while (!_process.StandardOutput.ReadLine().StartsWith("Server clock at"))
            {
            }
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
            BuildInfo.RefreshConfiguration().MoveNext();
            EngineHost.Reset();
        }
    }
}
