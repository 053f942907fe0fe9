// Helpers the scene builders share: objects, UI, colliders, assets and placeholder art.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Static helpers; Add and Box are extension methods on GameObject.
    /// </summary>
    static class Kit
    {
        public const int PlayerLayer = 8, EnemyLayer = 9;
        /// <summary>The enemies' playerLayer mask, what their line of sight meets: the default layer (walls, bullets), the player's and the enemies'.</summary>
        public const int SightMask = 1 | (1 << PlayerLayer) | (1 << EnemyLayer);

        /// <summary>
        /// Layer and tag are set first. The parent is attached with worldPositionStays false, and
        /// then position is applied as local, so a parentless object takes it as its world
        /// position. Activation comes last.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default, string tag = null, int layer = 0, bool active = true)
        {
            var go = new GameObject(name) { layer = layer };
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = position;
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(this GameObject go) where T : Component => go.AddComponent<T>();

        /// <summary>Marks a built object as a prefab asset, outside the scene.</summary>
        public static GameObject Prefab(GameObject go) => EngineHost.MakePrefab(go);

        /// <summary>
        /// A fresh, named instance per call; nothing here loads it from disk.
        /// </summary>
        public static T Asset<T>(string name) where T : ScriptableObject, new()
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        public static AudioClip Clip(string name) => new AudioClip(name);
        public static Sprite Art(string name) => new Sprite(name);

        public static BoxCollider Box(this GameObject go, Vector3 size, Vector3 center = default, bool trigger = false)
        {
            var box = go.AddComponent<BoxCollider>();
            box.size = size;
            box.center = center;
            box.isTrigger = trigger;
            return box;
        }

        /// <summary>
        /// active applies to the new text object, not to its parent.
        /// </summary>
        public static Text UIText(string name, GameObject parent, string text = "", bool active = true)
        {
            var t = Obj(name, parent, active: active).Add<Text>();
            t.text = text;
            return t;
        }

        /// <summary>
        /// Each image gets a sprite named after its object.
        /// </summary>
        public static Image UIImage(string name, GameObject parent, bool active = true)
        {
            var image = Obj(name, parent, active: active).Add<Image>();
            image.sprite = Art(name);
            return image;
        }

        public static ParticleSystem Particle(string name, GameObject parent = null, bool active = true)
            => Obj(name, parent, active: active).Add<ParticleSystem>();
    }
}
