// Stand-in for the DragonBones Unity runtime: the armature component, which runs its armature's clock.
using System;
using UnityEngine;

namespace DragonBones
{
    public class DragonBoneEventDispatcher : MonoBehaviour, IEventDispatcher<EventObject>
    {
        [NonSerialized]
        EventDispatcher _events;

        internal EventDispatcher events
        {
            get { return _events ?? (_events = new EventDispatcher()); }
        }

        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            events.AddEventListener(type, listener);
        }

        public void RemoveEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            events.RemoveEventListener(type, listener);
        }
    }

    public class UnityArmatureComponent : DragonBoneEventDispatcher
    {
        [NonSerialized]
        Armature _armature;

        public Armature armature
        {
            // A missing armature is made on first use here, whereas DragonBones leaves it null
            // until a factory builds one.
            get { return _armature ?? (_armature = new Armature(this)); }
        }

        public Animation animation
        {
            get { return armature.animation; }
        }

        void Update()
        {
            armature.AdvanceTime(Time.deltaTime);
        }
    }
}
