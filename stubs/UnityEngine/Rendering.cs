// Host stand-in for the Unity engine: a plain stand-in, not Unity. Renderers draw nothing; these
// components hold what the project's code writes to them, so it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    // types

    public class Renderer : Component
    {
        // fields

        private readonly MaterialPropertyBlock propertyBlock = new MaterialPropertyBlock();

        // properties

        public Material sharedMaterial { get; set; }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }

        // public methods

        public void GetPropertyBlock(MaterialPropertyBlock properties)
        {
            properties.CopyFrom(propertyBlock);
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            propertyBlock.CopyFrom(properties);
        }
    }

    public class SpriteRenderer : Renderer
    {
        // properties

        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    /// <summary>
    /// A blank placeholder: it holds no art.
    /// </summary>
    public class Sprite
    {
    }

    /// <summary>
    /// Stand-in only, no Unity type: the shader values, by property id, that a Material and a
    /// MaterialPropertyBlock hold.
    /// </summary>
    public abstract class ShaderValues
    {
        // fields

        private readonly Dictionary<int, object> values = new Dictionary<int, object>();

        // public methods

        public Color GetColor(int nameID) => Get<Color>(nameID);
        public float GetFloat(int nameID) => Get<float>(nameID);
        public Vector4 GetVector(int nameID) => Get<Vector4>(nameID);

        public void SetColor(int nameID, Color value) => values[nameID] = value;
        public void SetFloat(int nameID, float value) => values[nameID] = value;
        public void SetVector(int nameID, Vector4 value) => values[nameID] = value;

        // protected methods

        protected bool Has<T>(int nameID) => values.TryGetValue(nameID, out var value) && value is T;

        // internal methods

        internal void CopyFrom(ShaderValues other)
        {
            values.Clear();
            foreach (var pair in other.values) values.Add(pair.Key, pair.Value);
        }

        // private methods

        private T Get<T>(int nameID) => values.TryGetValue(nameID, out var value) && value is T typed ? typed : default;
    }

    public class Material : ShaderValues
    {
    }

    public class MaterialPropertyBlock : ShaderValues
    {
        // public methods

        public bool HasColor(int nameID) => Has<Color>(nameID);
        public bool HasFloat(int nameID) => Has<float>(nameID);
        public bool HasVector(int nameID) => Has<Vector4>(nameID);
    }

    public static class Shader
    {
        // fields

        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        // public methods

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out var id))
            {
                id = ids.Count + 1;
                ids.Add(name, id);
            }

            return id;
        }
    }

    public enum AnimatorControllerParameterType
    {
        Float,
        Int,
        Bool,
        Trigger
    }

    public class Animator : Behaviour
    {
        // fields

        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

        // public methods

        public static int StringToHash(string name) => Shader.PropertyToID(name);

        public void SetBool(int id, bool value) => parameters[id] = value;
        public void SetFloat(int id, float value) => parameters[id] = value;
        public void SetInteger(int id, int value) => parameters[id] = value;
        public void SetTrigger(int id) => parameters[id] = true;

        /// <summary>
        /// A trigger reads as a bool that is true once set.
        /// </summary>
        public bool GetBool(int id) => Get<bool>(id);
        public float GetFloat(int id) => Get<float>(id);
        public int GetInteger(int id) => Get<int>(id);

        // private methods

        private T Get<T>(int id) => parameters.TryGetValue(id, out var value) && value is T typed ? typed : default;
    }

    public class CanvasGroup : Behaviour
    {
        // properties

        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public class ParticleSystem : Component
    {
        // fields

        private bool emissionEnabled = true;

        // properties

        public bool isPlaying { get; private set; }
        public EmissionModule emission => new EmissionModule(this);

        // public methods

        /// <summary>
        /// The stand-in has no hierarchy, so there are no children to play with it.
        /// </summary>
        public void Play(bool withChildren)
        {
            isPlaying = true;
        }

        // types

        /// <summary>
        /// A handle onto its system: a copy writes through to the same system.
        /// </summary>
        public struct EmissionModule
        {
            // fields

            private readonly ParticleSystem system;

            // constructors

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            // properties

            public bool enabled
            {
                get => system.emissionEnabled;
                set => system.emissionEnabled = value;
            }
        }
    }
}
