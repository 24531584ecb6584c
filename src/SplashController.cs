/*
 * Plays a timed splash. The first image fades in from 0.5 to 1.5 seconds with its sound, holds,
 * and fades out by 4 seconds, and the second does the same from 4.5 to 8 seconds. At 8.5 seconds
 * the scene named "scene" loads.
 */
using UnityEngine;

public class SplashController : MonoBehaviour
{
    public CanvasGroup FirstImage;
    public CanvasGroup SecondImage;
    public AudioSource FirstAudio;
    public AudioSource SecondAudio;
    public float progress;

    // Start is called before the first frame update
    void Start()
    {
        Screen.SetResolution(1628/2, 916/2, false);
    }

    // Update is called once per frame
    void Update()
    {
        progress += Time.deltaTime;

        // Both alphas are cleared every frame, so only the band matching progress shows an image,
        // and the gaps at 4–4.5 and 8–8.5 stay blank.
        FirstImage.alpha = 0;
        SecondImage.alpha = 0;

        if (progress >=0.5f && progress < 1.5f)
        {
            FirstImage.alpha = progress - 0.5f;
            // Checking isPlaying keeps the clip from restarting on every frame of the fade.
            if (FirstAudio.isPlaying==false)
            {
                FirstAudio.Play();
            }
        }
        if(progress >= 1.5f && progress < 3)
        {
            FirstImage.alpha = 1;
        }
        if (progress >= 3 && progress < 4)
        {
            // At 3.5 seconds this gives 0.5, falling to 0 at 4.
            FirstImage.alpha = Mathf.Abs(4 - progress);
        }

        if (progress >= 4.5f && progress < 5.5f)
        {
            SecondImage.alpha = progress - 4.5f;
            if(SecondAudio.isPlaying == false)
            {
                SecondAudio.Play();
            }
        }
        if (progress >= 5.5f && progress < 7)
        {
            SecondImage.alpha = 1;
        }
        if (progress >= 7 && progress <8)
        {
            SecondImage.alpha = Mathf.Abs(8 - progress);
        }
        if (progress >= 8.5f)
        {
            Application.LoadLevel("scene");
            return ;
        }
    }
}
