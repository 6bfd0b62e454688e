// Stand-in for the Unity engine's physics, sound, light, textures, renderer and download
// (UnityEngine), none of which can be had here. Plain stand-ins: they keep what the scripts set
// and let them run; no physics engine, mixer or renderer is rebuilt. WWW does a real HTTP GET.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WheelCollider : Component
    {
        public float motorTorque, brakeTorque, steerAngle, rpm;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // No physics engine: the force is not applied (the ground would hold the car's
        // downforce in Unity). The host moves objects itself.
        public void AddForce(Vector3 force) { }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Light : Behaviour
    {
        public float intensity;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    // Blank placeholders with a name.
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Font : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
    }

    public static class Graphics
    {
        // No renderer is rebuilt, so there is nothing to copy.
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class ExecuteInEditMode : Attribute { }

    // A real HTTP GET (HttpClient honours http_proxy). text is the body, or "" when the request
    // fails. A coroutine that yields it waits until it is done.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> body;

        public WWW(string url) => body = Get(url);

        static async Task<string> Get(string url)
        {
            try
            {
                return await client.GetStringAsync(url);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string text => body.Result;
    }
}
