using UnityEngine;
using UnityEngine.SceneManagement;

public class SelfDestruct : MonoBehaviour {
    public void SelfDestructThis()
    {
        Destroy(gameObject);
    }
    public void OnDisable()
    {
        // just kill this when we leave the scene, in case we forget to do it manually
        SelfDestructThis();
    }
}
