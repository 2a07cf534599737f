// Stand-in for the engine's Camera (UnityEngine.Camera): draws nothing; an orthographic camera
// converts between screen pixels and world units from its position, orthographicSize and the Screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> cameras = new List<Camera>();
                foreach (Component component in EngineLoop.LiveComponents)
                {
                    Camera camera = component as Camera;
                    if (camera != null && camera.enabled && camera.gameObject.activeInHierarchy)
                    {
                        cameras.Add(camera);
                    }
                }
                return cameras.ToArray();
            }
        }

        /// <summary>
        /// This stub ignores the camera's rotation and treats every camera as orthographic, so the
        /// mapping is only a scale by orthographicSize and Screen.height plus an offset from the
        /// camera position; Unity also applies rotation and perspective projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width * 0.5f) * unitsPerPixel,
                c.y + (position.y - Screen.height * 0.5f) * unitsPerPixel, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = Screen.height / (orthographicSize * 2f);
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) * pixelsPerUnit + Screen.width * 0.5f,
                (position.y - c.y) * pixelsPerUnit + Screen.height * 0.5f, position.z - c.z);
        }
    }
}
