/*
 * Prepares a character's renderers for environment lighting, and loads and places weapon models.
 * Initialize records the character, finds the environment settings and caches every mesh and
 * skinned mesh renderer under this object. It then pushes the BRDF texture into materials whose
 * shader name contains "BRDF", and also the cube map when the character is named as the empire
 * boss. LoadWeapon parents and poses weapons through RepositionWeapon, and AddWeaponMaterial adds
 * their renderers to the same cached list, so SetRenderersEnabled also shows or hides them.
 */
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;


public class CharacterRendererComponent : MonoBehaviour
{
	private Character _character;
	private EnvironmentSettingsComponent _environmentSettings;

	/// <summary>
	/// Holds the body's mesh and skinned renderers plus any weapon renderers added later; the
	/// lighting and visibility methods walk only this list.
	/// </summary>
	private List<Renderer> _renderers = new List<Renderer>();

	public void Initialize(Character character)
	{
		_character = character;

		// Setup the character's BRDF and background cube map lighting with the current environment's settings
		_environmentSettings = RegisterComponent.GetComponent<EnvironmentSettingsComponent>("EnvironmentSettings");

		// Must run after _character is set and before SetBDRFTexture, which does nothing while
		// _character is null and only touches renderers already cached.
		CacheMeshRenderers();

		if (_environmentSettings != null)
		{
			if (_environmentSettings.BRDFLighting != null)
			{
				SetBDRFTexture(_environmentSettings.BRDFLighting);
			}

			if (_environmentSettings.EnvironmentCubeMap != null)
			{
				// Case-insensitive check: a name such as "Empire_Boss_02" upper-cases to contain
				// "EMPIRE_BOSS", and only such characters get the _Cube texture.
				bool bossMegaDefence = _character.Name.ToUpper().Contains("EMPIRE_BOSS");
				if (bossMegaDefence)
				{
					foreach (Renderer r in _renderers)
					{
						if (r.material.shader.name.ToUpper().Contains("BRDF"))
						{
							r.material.SetTexture("_Cube", _environmentSettings.EnvironmentCubeMap);
						}
					}
				}
			}
		}
	}

	private void CacheMeshRenderers()
	{
		// Cleared first so that calling Initialize again does not add duplicate entries.
		_renderers.Clear();

		// Update renderers lists
		MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>(true);
		foreach (MeshRenderer mr in meshRenderers)
		{
			_renderers.Add(mr);
		}
		SkinnedMeshRenderer[] skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);
		foreach (SkinnedMeshRenderer smr in skinnedMeshRenderers)
		{
			_renderers.Add(smr);
		}
	}

	public void SetBDRFTexture(Texture bdrfTexture)
	{
		if (_character != null)
		{
			foreach (Renderer r in _renderers)
			{
				if (r.material.shader.name.ToUpper().Contains("BRDF"))
				{
					r.material.SetTexture("_BRDF", bdrfTexture);
				}
			}
		}
	}

	public void AddWeaponMaterial(Transform newWeapon)
	{
		// Update renderers lists
		if (newWeapon != null)
		{
			List<MeshRenderer> weaponMeshRenderers = new List<MeshRenderer>();

			weaponMeshRenderers.AddRange(newWeapon.GetComponents<MeshRenderer>());
			weaponMeshRenderers.AddRange(newWeapon.GetComponentsInChildren<MeshRenderer>(true));
			foreach (MeshRenderer mr in weaponMeshRenderers)
			{
				_renderers.Add(mr);

				//apply brdf on new model
				Material m = mr.material;

				if (m.shader.name.ToUpper().Contains("BRDF") &&
					_environmentSettings != null &&
					_environmentSettings.BRDFLighting != null)
				{
					mr.material.SetTexture("_BRDF", _environmentSettings.BRDFLighting);
				}
			}
		}
	}

	public void SetRenderersEnabled(bool enabled)
	{
		foreach (Renderer r in _renderers)
		{
			if (r != null)
			{
				r.enabled = enabled;
			}
		}
	}

	public Transform LoadWeapon(Transform parent, WieldingType side, GearVisual gearVisual, bool isDualWield = false)
	{
		Object asset = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Weapons, gearVisual.Prefab);

		if (asset != null)
		{
			GameObject objInstance = Instantiate(asset) as GameObject;

			if (objInstance != null)
			{
				Transform objInstanceTransform = objInstance.transform;

				objInstanceTransform.parent = parent;
				objInstanceTransform.name = gearVisual.Prefab;

				// Runs after parenting so the position, rotation and scale it writes are local to
				// the parent.
				RepositionWeapon(objInstanceTransform, side, isDualWield);

				return objInstanceTransform;
			}
		}

		// If the load or the cast fails, returns the transform of a new empty GameObject instead
		// of null, so callers always get a usable Transform.
		return new GameObject().transform;
	}

	private void RepositionWeapon(Transform weapon, WieldingType side, bool dualWielded)
	{
		// Only the left-handed weapon in a dual wield is mirrored: with EquipmentScale 1.5 it gets
		// scale (-1.5, -1.5, -1.5), and every other case gets (1.5, 1.5, 1.5).
		float charScale = dualWielded && side == WieldingType.LeftHanded ? -_character.EquipmentScale : _character.EquipmentScale;

		weapon.localScale = new Vector3(charScale, charScale, charScale);
		weapon.localPosition = Vector3.zero;

		if (dualWielded)
		{
			weapon.localRotation = side == WieldingType.LeftHanded ?
				Quaternion.identity :
				Quaternion.AngleAxis(180, new Vector3(0, 1, 0));
		}
		else
		{
			weapon.localRotation = Quaternion.identity;
		}
	}
}
