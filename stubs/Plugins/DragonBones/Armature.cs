// Stand-in for the DragonBones Unity runtime: armatures, slots, bones and animations without skeleton data.
using System.Collections.Generic;

namespace DragonBones
{
    public class Armature
    {
        readonly Dictionary<string, Slot> slots = new Dictionary<string, Slot>();
        readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();
        internal readonly EventDispatcher events;
        readonly UnityArmatureComponent proxy;

        internal Armature(UnityArmatureComponent proxy)
        {
            this.proxy = proxy;
            events = proxy != null ? proxy.events : new EventDispatcher();
            animation = new Animation(this);
        }

        public Animation animation { get; private set; }

        // The GameObject that shows the armature (null for an armature inside a slot).
        public object display
        {
            get { return proxy != null ? proxy.gameObject : null; }
        }

        public IEventDispatcher<EventObject> eventDispatcher
        {
            get { return proxy != null ? (IEventDispatcher<EventObject>)proxy : events; }
        }

        // With no skeleton data every name has a slot, holding a child armature.
        public Slot GetSlot(string name)
        {
            Slot slot;
            if (!slots.TryGetValue(name, out slot))
            {
                slot = new Slot();
                slot.childArmature = new Armature(null);
                slots[name] = slot;
            }
            return slot;
        }

        public Bone GetBone(string name)
        {
            Bone bone;
            if (!bones.TryGetValue(name, out bone))
            {
                bone = new Bone();
                bones[name] = bone;
            }
            return bone;
        }

        // Child armatures that have no component of their own run on their parent's clock.
        internal void AdvanceTime(float passedTime)
        {
            animation.AdvanceTime(passedTime);
            foreach (Slot slot in new List<Slot>(slots.Values))
            {
                if (slot.childArmature != null && slot.childArmature.proxy == null)
                    slot.childArmature.AdvanceTime(passedTime);
            }
        }
    }

    public class Slot
    {
        public Armature childArmature { get; set; }
        public int displayIndex { get; set; }
    }

    public class Bone
    {
        public readonly Transform offset = new Transform();
    }

    public class Transform
    {
        public float scaleX = 1f;
        public float scaleY = 1f;
    }

    public class AnimationState
    {
        internal int playTimes;
        internal bool isCompleted;

        public string name { get; internal set; }
    }

    // Every clip lasts 1 s. playTimes 0 loops forever; -1 takes the clip's own count, which is 1
    // here (the tutorial steps and medals wait for their COMPLETE).
    public class Animation
    {
        const float ClipLength = 1f;
        readonly Armature armature;
        AnimationState state;
        float time;

        internal Animation(Armature armature)
        {
            this.armature = armature;
        }

        public AnimationState Play(string animationName = null, int playTimes = -1)
        {
            state = new AnimationState();
            state.name = animationName;
            state.playTimes = playTimes < 0 ? 1 : playTimes;
            time = 0f;
            return state;
        }

        public AnimationState FadeIn(string animationName, float fadeInTime = -1, int playTimes = -1)
        {
            return Play(animationName, playTimes);
        }

        public bool HasAnimation(string animationName)
        {
            return true;
        }

        internal void AdvanceTime(float passedTime)
        {
            if (state == null || state.playTimes == 0 || state.isCompleted)
                return;
            time += passedTime;
            if (time >= state.playTimes * ClipLength)
            {
                state.isCompleted = true;
                EventObject eventObject = new EventObject();
                eventObject.animationState = state;
                armature.events.DispatchEvent(EventObject.COMPLETE, eventObject);
            }
        }
    }
}
