// A plain stand-in for the Unity engine: its vectors, colours, maths, time, input, log, data
// folder and JSON, written from what the project's scripts and the example's host part call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => FormattableString.Invariant($"({this.x:0.00}, {this.y:0.00})");
    }

    /// <summary>
    /// == and Equals agree exactly, so a vertex found with one is indexed with the other.
    /// </summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

        public static Vector3 ClampMagnitude(Vector3 vector, float maxLength) => vector.magnitude > maxLength ? vector * (maxLength / vector.magnitude) : vector;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
        public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);

        public bool Equals(Vector3 other) => this.x == other.x && this.y == other.y && this.z == other.z;
        public override bool Equals(object other) => other is Vector3 vector && this.Equals(vector);
        public override int GetHashCode() => HashCode.Combine(this.x, this.y, this.z);
        public override string ToString() => FormattableString.Invariant($"({this.x:0.00}, {this.y:0.00}, {this.z:0.00})");
    }

    /// <summary>
    /// Public fields r, g, b and a only, so that JSON holds just those.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({this.r:0.000}, {this.g:0.000}, {this.b:0.000}, {this.a:0.000})");
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
        public static float MoveTowards(float current, float target, float maxDelta) => Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    /// <summary>
    /// Every frame is one fixed step.
    /// </summary>
    public static class Time
    {
        public const float deltaTime = 0.02f;
    }

    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        A = 97,
        D = 100,
        S = 115,
        W = 119
    }

    /// <summary>
    /// The host part presses and releases keys and moves the mouse for each frame.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static Vector2 mouse;

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>
        /// True only in the frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouse.x : axisName == "Mouse Y" ? mouse.y : 0f;
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// The folder in PERSISTENT_DATA_PATH, else one in the user's home; made, as Unity does.
        /// </summary>
        public static string persistentDataPath = Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "vtt")).FullName;

        /// <summary>
        /// Set by Quit; the host part sees it and ends.
        /// </summary>
        public static bool quitting;

        public static void Quit() => quitting = true;
    }

    /// <summary>
    /// Public fields only; as Unity writes them, a null string is "" and a null list [].
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);

        /// <summary>
        /// Fields that the JSON holds are set, lists replaced rather than added to; others keep
        /// their values.
        /// </summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);

        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) => objectType.GetFields(BindingFlags.Instance | BindingFlags.Public).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.ValueProvider = new EmptyForNull(property.ValueProvider, property.PropertyType);
                return property;
            }
        }

        class EmptyForNull : IValueProvider
        {
            readonly IValueProvider inner;
            readonly Type type;

            public EmptyForNull(IValueProvider inner, Type type)
            {
                this.inner = inner;
                this.type = type;
            }

            public object GetValue(object target) => this.inner.GetValue(target) ?? (this.type == typeof(string) ? "" : typeof(IList).IsAssignableFrom(this.type) ? Activator.CreateInstance(this.type) : null);

            public void SetValue(object target, object value) => this.inner.SetValue(target, value);
        }
    }
}
