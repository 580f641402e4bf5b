// A stand-in for the Unity engine, not Unity itself: the small types, input, time and randomness that the scripts call.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    public enum KeyCode {
        Space = 32
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d) {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString() {
            return "(" + this.x.ToString("F2") + ", " + this.y.ToString("F2") + ", " + this.z.ToString("F2") + ")";
        }
    }

    public class Sprite : Object {
    }

    public class Collider2D : Component {
    }

    public class Rigidbody2D : Component {
        public Vector2 position {
            get { return this.transform.position; }
        }

        // The body moves at the next physics step, and there is none while time is frozen.
        public void MovePosition(Vector2 position) {
            if (Time.timeScale != 0f) {
                this.transform.position = new Vector3(position.x, position.y, this.transform.position.z);
            }
        }
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public static class Random {
        private static System.Random generator = new System.Random();

        public static float value {
            get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); }
        }

        public static void InitState(int seed) {
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive) {
            return generator.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive) {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Input {
        public static float GetAxis(string axisName) {
            float value;
            // An axis never held reads 0 here and jumps straight to its held value; Unity throws
            // for an axis that is not set up and smooths keyboard axes.
            EngineHost.axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetKeyDown(KeyCode key) {
            return EngineHost.keysDown.Contains(key);
        }
    }

    public static class Time {
        public static float timeScale = 1f;

        public static float deltaTime {
            // Fixed at a sixtieth of a second times timeScale, where Unity measures the real frame
            // time.
            get { return timeScale / 60f; }
        }
    }

    public static class Application {
        public static int targetFrameRate;
        public static Action quitting;

        public static void Quit() {
            quitting?.Invoke();
        }
    }
}
