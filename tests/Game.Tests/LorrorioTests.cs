using System;
using System.Collections.Generic;
using System.IO;
using Lorrorio.Core;
using Lorrorio.Localization;
using UnityEngine;
using Xunit;

// The engine stand-in's frame loop and objects are process-wide, so tests that run frames must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The maker's libraries under the game's boot steps: Lorrorio.Core.Task on the frame loop, and
    /// the localization file read from its bundle through ContentProvider.
    /// </summary>
    public class LorrorioTests
    {
        public LorrorioTests()
        {
            // The game reads Assets/ relative to the working directory: the repo root.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(Path.GetTempPath(), "LorrorioTests"));
            Directory.CreateDirectory(Application.persistentDataPath);
            EngineHost.Reset();
        }

        [Fact]
        public void BootStepsRunAsTasksOnTheFrameLoop()
        {
            // The quality step hands back no coroutine: its task is done at once.
            var quality = new Task(new QualitySettingsBootStep().Run());
            Assert.False(quality.Running);

            // As LoadTemplateBootStep does: created stopped, Finished attached, then started. The
            // serializer step sets the adapter in its first step, then waits for the next frame.
            Serializer.SetJsonSerializationAdapter(null);
            bool ranOut = false;
            var task = new Task(new SetJsonSerializer().Run(), false);
            task.Finished += manual => ranOut = !manual;
            task.Start();
            Assert.True(Serializer.HasJsonAdapter);
            Assert.True(task.Running);

            EngineHost.Frame(0.02f);

            Assert.False(task.Running);
            Assert.True(ranOut);
            Assert.Equal(7, Serializer.JsonDecode<Dictionary<string, int>>("{\"Gold\":7}")["Gold"]);
        }

        [Fact]
        public void LocalizationIsReadFromItsBundleThroughContentProvider()
        {
            var task = new Task(LocalizationHelper.CheckAndUpdateFile());
            EngineHost.Frames(5, 0.02f);

            Assert.False(task.Running);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "localization_data.hiberloc.bytes")));
            Assert.Equal("Checking for updates", Localization.GetString("UI_Loading_CheckForUpdates_Msg"));
        }
    }
}
