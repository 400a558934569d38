/*
 * Installs the JSON serialization adapter only when none is set, so repeated boots keep the
 * existing one.
 */
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.JsonNet;
using System.Collections;

public class SetJsonSerializer : BaseBootStep 
{

	public SetJsonSerializer()
	{
	}

	public override IEnumerator Run()
	{
		if (!Serializer.HasJsonAdapter)
		{
			Serializer.SetJsonSerializationAdapter(new Adapter());
		}

		yield return null;
	}
}
