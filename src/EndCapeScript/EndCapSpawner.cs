/*
 * Picks which end-cap prefab to spawn once the dungeon finishes generating. Options are tried in
 * order, and each placement collider's volume is tested with a physics overlap query. Any hit that
 * belongs to a tile other than parentTile rules the option out. The first option with no blocking
 * hits is spawned under this object; if none qualifies, fallback is spawned. Overlap results go
 * into a static buffer shared by all spawners, so each query's span must be consumed before the
 * next query.
 */
using System;
using DunGen;
using UnityEngine;

namespace EndCapeScript;

public class EndCapSpawner : MonoBehaviour, IDungeonCompleteReceiver
{
    public Tile parentTile = null!;

    public EndCapOption[] options = null!;
    public GameObject fallback = null!;

    /// <summary>
    /// Shared by every instance and capped at 50 entries, so a query reports at most 50 overlaps.
    /// </summary>
    static Collider[] hits = new Collider[50];

    Span<Collider> CheckCollider(Collider collider)
    {
        if (collider is CapsuleCollider capsuleCollider)
        {
            // The end-sphere centres sit half the height minus the radius above and below the
            // centre along Y; for example, height 2 and radius 0.5 give offsets of ±0.5.
            var point1 = transform.position +
                new Vector3(0, capsuleCollider.height / 2 - capsuleCollider.radius) +
                capsuleCollider.center;
            var point2 = transform.position -
                new Vector3(0, capsuleCollider.height / 2 - capsuleCollider.radius) +
                capsuleCollider.center;
            var hitCount = Physics.OverlapCapsuleNonAlloc(
                point1,
                point2,
                capsuleCollider.radius,
                hits,
                256,
                QueryTriggerInteraction.Ignore
            );
            return hits[..hitCount];
        }
        else if (collider is SphereCollider sphereCollider)
        {
            var hitCount = Physics.OverlapSphereNonAlloc(
                transform.position + sphereCollider.center,
                sphereCollider.radius,
                hits,
                256,
                QueryTriggerInteraction.Ignore
            );
            return hits[..hitCount];
        }

        // Colliders that are neither capsules nor spheres produce no hits, so they never block an
        // option.
        return Span<Collider>.Empty;
    }

    bool ShouldCollidersBlockPlacement(Span<Collider> colliders)
    {
        foreach (var collider in colliders)
        {
            // Hits within parentTile's hierarchy are skipped, so only geometry from another tile
            // blocks placement.
            if (collider.GetComponentInParent<Tile>() ==
                parentTile)
            {
                continue;
            }
            return true;
        }
        return false;
    }

    public void OnDungeonComplete(Dungeon dungeon)
    {
        foreach (var option in options)
        {
            var hasEnoughSpace = true;
            // An option with no placement colliders always passes.
            foreach (var placementCollider in option.placementColliders)
            {
                var colliders = CheckCollider(placementCollider);
                if (ShouldCollidersBlockPlacement(colliders))
                {
                    hasEnoughSpace = false;
                    break;
                }
            }

            if (hasEnoughSpace)
            {
                SpawnPrefab(option.prefab);
                return;
            }
        }

        SpawnPrefab(fallback);
    }

    void SpawnPrefab(GameObject prefab)
    {
        // The instance is parented here with zero local offset and identity rotation, so it takes
        // the spawner's pose.
        var go = Instantiate(prefab, transform);
        go.transform.SetLocalPositionAndRotation(
            Vector3.zero,
            Quaternion.identity
        );
    }

    [System.Serializable]
    public class EndCapOption
    {
        public Collider[] placementColliders = null!;
        public GameObject prefab = null!;
    }
}
