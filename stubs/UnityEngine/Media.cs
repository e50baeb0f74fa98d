// Stand-in for the Unity engine: assets (Sprite, Texture, TextAsset, AudioClip) and plain components (camera, audio, animation, particles, renderers, 2D physics)
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public sealed class Sprite : Object { internal Sprite() { } }

    public class Texture : Object
    {
        internal Texture() { }
        /// <summary>
        /// Always 0 here; in Unity a texture reports its real pixel height.
        /// </summary>
        public int height { get { return 0; } }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text
        {
            get
            {
                int bom = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, bom, m_Bytes.Length - bom);
            }
        }

        public override string ToString() { return text; }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        /// <summary>
        /// Every clip lasts one second here, whatever it holds, so a non-looping AudioSource stops
        /// reporting isPlaying one second after Play; Unity gives the clip's real length.
        /// </summary>
        public float length { get { return 1f; } }
    }

    public sealed class Camera : Behaviour
    {
        [SerializeField] float m_OrthographicSize = 5;

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }

        // The first active and enabled camera.
        public static Camera main
        {
            get
            {
                // No tag is checked here, unlike Unity, which only returns an enabled camera
                // tagged MainCamera.
                foreach (var go in Engine.objects)
                    foreach (var c in go.m_Components)
                    {
                        var cam = c as Camera;
                        if (cam != null && cam.isActiveAndEnabled) return cam;
                    }
                return null;
            }
        }
    }

    public sealed class AudioListener : Behaviour { }

    // Plays silently: isPlaying until Stop or, when not looping, until the clip's length has passed.
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;
        [SerializeField] float m_Volume = 1, m_SpatialBlend;
        bool m_Playing;
        double m_StartTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float spatialBlend { get { return m_SpatialBlend; } set { m_SpatialBlend = Mathf.Clamp01(value); } }

        public bool isPlaying
        {
            get { return m_Playing && m_Clip != null && (m_Loop || Engine.time < m_StartTime + m_Clip.length); }
        }

        public void Play() { m_Playing = true; m_StartTime = Engine.time; }
        public void Stop() { m_Playing = false; }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public void SetTrigger(string name) { m_Parameters[name] = true; }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }

        public bool GetBool(string name)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is bool && (bool)v;
        }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class Animation : Behaviour
    {
        [SerializeField] WrapMode m_WrapMode;
        bool m_Playing;

        public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
        public bool isPlaying { get { return m_Playing; } }
        public bool Play() { m_Playing = true; return true; }
        public void Stop() { m_Playing = false; }
    }

    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] bool m_Loop = true;
        [SerializeField] ParticleSystemSimulationSpace m_SimulationSpace;
        [SerializeField] MinMaxCurve m_StartRotation, m_StartLifetime = 5f;
        Transform m_CustomSimulationSpace;
        bool m_Playing;

        public MainModule main { get { return new MainModule(this); } }
        public bool isPlaying { get { return m_Playing; } }
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { m_Playing = false; }
        /// <summary>
        /// No particles ever exist here: GetParticles always reports none and SetParticles does
        /// nothing, unlike Unity.
        /// </summary>
        public int GetParticles(Particle[] particles) { return 0; }
        public void SetParticles(Particle[] particles, int size) { }

        // Like Unity's, a handle: setting a property on a copy changes the system.
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }

            public bool loop { get { return ps.m_Loop; } set { ps.m_Loop = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return ps.m_SimulationSpace; } set { ps.m_SimulationSpace = value; } }
            public Transform customSimulationSpace { get { return ps.m_CustomSimulationSpace; } set { ps.m_CustomSimulationSpace = value; } }
            public MinMaxCurve startRotation { get { return ps.m_StartRotation; } set { ps.m_StartRotation = value; } }
            public MinMaxCurve startLifetime { get { return ps.m_StartLifetime; } set { ps.m_StartLifetime = value; } }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) : this() { this.constant = constant; }
            public float constant { get; set; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct Particle
        {
            public Vector3 velocity { get; set; }
        }
    }

    public sealed class TrailRenderer : Component
    {
        [SerializeField] float m_Time = 5;
        public float time { get { return m_Time; } set { m_Time = value; } }
    }

    public sealed class TextMesh : Component
    {
        [SerializeField] string m_Text = "";
        public string text { get { return m_Text; } set { m_Text = value; } }
    }

    public class Collider2D : Behaviour { }
    public sealed class Rigidbody2D : Component { }
}
