using UnityEngine;

/// <summary>
/// The cannon prop of the cannon special: fires its animation and sends a bullet flying to the
/// target, returning the bullet to the prop pool when it lands.
/// </summary>
public class CannonComponent : MonoBehaviour
{
    [SerializeField]
    private float _flightTime = 0.3f;

    public void PlayAnimAndMove(GameObject bullet, Vector3 destination)
    {
        Animation anim = GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play();
        }

        LeanTween.move(bullet, destination, _flightTime).setOnComplete(() =>
        {
            PathologicalGames.PoolManager.Pools[Pools.Prop].Despawn(bullet.transform);
        });
    }
}
