/*
 * Hides the referenced canvas as soon as the component wakes.
 */
using UnityEngine;








public class LanguageFileDownloader : MonoBehaviour {
    public GameObject canvas;

    public TitleLogo titleLogo;

	
	void Awake()
	{
		canvas.SetActive(false);
	}
}
