// Stand-in for the game and its mod loaders, with only what this mod calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ModThatIsNotMod;
using StressLevelZero.Props.Weapons;
using UnityEngine;

// The game's part (args N [M]): fire an N-round magazine with cases up to M; print those shown.
int n = int.Parse(args[0]);
var mag = new Magazine { _ammoCount = n };
var case1 = new GameObject().transform;
for (int i = 2; i <= int.Parse(args[^1]); i++) case1.children[$"Case_9mm ({i})"] = new GameObject().transform;
new GameObject(mag).transform.children["MagazineData/Case_9mm (1)"] = case1;
var gun = new Gun();
gun.magazineSocket.magazine = mag;
new GameObject(gun, new MagVisualizerThing.MagVisualizerThing(IntPtr.Zero));
while (mag._ammoCount > 0)
{
    Hooking.OnPostFireGun?.Invoke(gun);
    mag._ammoCount--;
    Console.WriteLine(1 + case1.children.Values.Count(t => t.gameObject.activeSelf));
}

namespace MelonLoader { }
namespace StressLevelZero.Combat { }
namespace StressLevelZero.Data { }
namespace StressLevelZero.Interaction { }
namespace StressLevelZero.VRMK { }

namespace ModThatIsNotMod
{
    public static class Hooking { public static Action<Gun> OnPostFireGun; }
}

namespace ModThatIsNotMod.MonoBehaviours
{
    public static class CustomMonoBehaviourHandler { public static void SetFieldValues(MonoBehaviour behaviour) { } }
}

namespace StressLevelZero.Props.Weapons
{
    public class Gun : Component { public MagazineSocket magazineSocket = new(); }
    public class MagazineSocket { public Magazine magazine; public Magazine GetMagazine() => magazine; }
    public class Magazine : Component { public int _ammoCount; }
}

namespace UnityEngine
{
    public class Object { static int last; readonly int id = ++last; public int GetInstanceID() => id; }
    public class Random { }
    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }
    public class MonoBehaviour : Component { public MonoBehaviour(IntPtr ptr) { } }
    public class Transform : Component
    {
        public Dictionary<string, Transform> children = new();
        /// <summary>
        /// Treats the whole path as one key among direct children, unlike Unity, which walks a
        /// slash-separated path down the hierarchy; a missing path gives null in both.
        /// </summary>
        public Transform Find(string path) => children.GetValueOrDefault(path);
    }
    public class GameObject : Object
    {
        public List<Component> components;
        public Transform transform = new();
        public bool activeSelf = true;
        public void SetActive(bool value) => activeSelf = value;
        public GameObject(params Component[] given)
        {
            components = [.. given, transform];
            foreach (var c in components) c.gameObject = this;
            // Start runs at once when the object is built, unlike Unity, which calls it later,
            // before the component's first frame update.
            foreach (var c in given) c.GetType().GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(c, null);
        }
    }
}
