/*
 * Builds a spawner tile with three colliders, two cap options in order and a fallback beside a
 * wall tile, then prints the name and local position of the first child the spawner adds.
 */
#:property TargetFramework=net10.0
#:project ../src/EndCape
#:project ../src/EndCapeScript
// Plays the hosts: the loader starts the plugin; DunGen completes a tile on another tile's wall.
using DunGen;
using EndCapeScript;
using UnityEngine;

// Adding the plugin runs its Awake at once, which prints the load line that the test looks for.
new GameObject("BepInEx").AddComponent<EndCape.Plugin>();
new GameObject("wall").AddComponent<Tile>().gameObject.AddComponent<SphereCollider>();
var tile = new GameObject("tile");
var spawner = tile.AddComponent<EndCapSpawner>();
spawner.parentTile = tile.AddComponent<Tile>();
var capsule = tile.AddComponent<CapsuleCollider>();
capsule.height = 4;
var low = tile.AddComponent<CapsuleCollider>();
(low.center, low.height, low.radius) = (new(0, 1), 1.5f, 0.5f);
var sphere = tile.AddComponent<SphereCollider>();
sphere.center = new(0, -1);
spawner.options =
[
    new() { placementColliders = [capsule], prefab = new("tall cap") },
    new() { placementColliders = [low, sphere], prefab = new("low cap") { transform = { localPosition = new(5, 5) } } },
];
spawner.fallback = new("wall cap");
spawner.OnDungeonComplete(new Dungeon());
// Instantiate appends each copy to its parent's children, so index 0 is the first object spawned
// under the tile.
var spawned = tile.transform.GetChild(0);
Console.WriteLine($"Spawned {spawned.gameObject.name} at {spawned.localPosition.x}, {spawned.localPosition.y}");
