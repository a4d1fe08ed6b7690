// Stand-in for DunGen, the dungeon generator: only what EndCape calls. Its caller plays DunGen.
using UnityEngine;

namespace DunGen;

public class Tile : MonoBehaviour { }

public class Dungeon { }

public interface IDungeonCompleteReceiver { void OnDungeonComplete(Dungeon dungeon); }
