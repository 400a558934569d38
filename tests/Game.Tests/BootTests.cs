using System;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge.Events;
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
        private readonly ServerProcess _server;

        public BootTests()
        {
            _server = new ServerProcess("BootTests");
        }

        public void Dispose()
        {
            _server.Dispose();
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
