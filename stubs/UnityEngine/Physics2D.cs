// Stand-in of Unity's 2D physics parts: a body only carries its velocity, which Engine.Step
// applies. No collision detection and no gravity; layer names come from ProjectSettings/TagManager.asset.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
    }

    public enum RigidbodyConstraints2D {
        FreezeRotation = 4
    }

    public class Collider2D : Component {
    }

    public class SpriteRenderer : Component {
    }

    public struct LayerMask {
        static string[] layers = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
            .SkipWhile(line => line.Trim() != "layers:").Skip(1)
            .TakeWhile(line => line.TrimStart().StartsWith("-"))
            .Select(line => line.Trim().TrimStart('-').Trim()).ToArray();

        public static string LayerToName(int layer) {
            return layers[layer];
        }

        public static int NameToLayer(string layerName) {
            return Array.IndexOf(layers, layerName);
        }
    }
}
