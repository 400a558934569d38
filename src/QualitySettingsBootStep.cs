/*
 * Picks quality level 0 or 1 from screen density and system RAM. Because Run contains no yield,
 * the settings are applied as soon as Run is called, and it returns no enumerator.
 */
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Services;
using System.Collections;
using UnityEngine;

public class QualitySettingsBootStep : BaseBootStep
{
	#region Constructors

	public QualitySettingsBootStep()
	{}

	#endregion

	//---------------------------------------------------------------------

	#region Overrides

	public override IEnumerator Run()
	{
		ApplyQualitySettings();
		
		return null;
	}

	#endregion

	//---------------------------------------------------------------------

	#region Private Methods

	private void ApplyQualitySettings()
	{
		DevicePerformance devPerformance = GetDevicePerformance();

		switch (devPerformance)
		{
			case DevicePerformance.Low:
				{
					QualitySettings.SetQualityLevel(0, true);
					break;
				}
			case DevicePerformance.High:
				{
					QualitySettings.SetQualityLevel(1, true);
					break;
				}
		}
	}

	private DevicePerformance GetDevicePerformance()
	{
		DevicePerformance result;

		int ramMb = SystemInfo.systemMemorySize;
		int gpuMb = SystemInfo.graphicsMemorySize;
		float dpi = Screen.dpi;

		int processorCount = SystemInfo.processorCount;

		// High needs at least 320 dpi and more than 512 MB together. For example, 2048 MB at 326
		// dpi gives High and level 1, while 2048 MB at 240 dpi gives Low and level 0.
		bool isHighPerf = dpi >= 320 && ramMb > 512;

		if (isHighPerf)
		{
			result = DevicePerformance.High;
		}
		else
		{
			result = DevicePerformance.Low;
		}

		return result;
	}
	#endregion

	private enum DevicePerformance
	{
		Low,
	    High,
	}
}
