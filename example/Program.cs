// The start: does the engine's part. It loads the scene and runs the first frame, in which Main
// starts a new game.
using UnityEngine;

Scene.Load();
Engine.Frame();
