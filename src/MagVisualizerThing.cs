/*
 * After each shot from the gun on this object, hides one round model inside its loaded magazine.
 * Start caches the Gun and subscribes OnFire to the global post-fire hook, and OnDestroy removes
 * that subscription.
 */
using System;
using ModThatIsNotMod;
using ModThatIsNotMod.MonoBehaviours;
using MelonLoader;
using StressLevelZero;
using StressLevelZero.Combat;
using StressLevelZero.Data;
using StressLevelZero.Interaction;
using StressLevelZero.Props.Weapons;
using StressLevelZero.VRMK;
using UnityEngine;
using Random = UnityEngine.Random;

namespace MagVisualizerThing
{
    public class MagVisualizerThing : MonoBehaviour
    {
        private Gun gun;
    
        // Replacing Default Constructor
        public MagVisualizerThing(IntPtr ptr) : base(ptr)
        {
        }

        // Method called on start
        private void Start()
        {
            CustomMonoBehaviourHandler.SetFieldValues(this);

            gun = GetComponent<Gun>();

            // Subscribe to events.
            Hooking.OnPostFireGun += OnFire;
        }

        private void OnDestroy() => Hooking.OnPostFireGun -= OnFire;

        // subscribed to OnPostFireGun
        public void OnFire(Gun instance)
        {
            // The hook fires for every gun, so shots from other guns are ignored.
            if (instance.GetInstanceID() != gun.GetInstanceID()) return;
            Magazine mag = instance.magazineSocket.GetMagazine();
            if (mag == null) return;
            // With fewer than 2 rounds left, nothing is hidden.
            if (mag._ammoCount  < 2) return;

            Transform rounds = mag.gameObject.transform.Find("MagazineData/Case_9mm (1)");
        
            // The round named after the current count is hidden, so 5 rounds left hides "Case_9mm
            // (5)"; if either child is missing, the method stops without error.
            GameObject rcase = rounds?.Find($"Case_9mm ({mag._ammoCount})")?.gameObject;
            rcase?.SetActive(false);
        }
    }
}
