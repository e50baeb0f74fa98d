/*
 * Shows touch feedback outside battle. The object survives scene loads and listens for EasyTouch
 * touch starts. On each one it moves a touch effect object to the touched point and restarts the
 * effect's particle systems.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
public class TouchManager : MonoBehaviour
{
    public GameObject touch;

    private Vector2 halfSreen;

    public float _screenWidth = 1920;

    public float _screenHeight = 1080;

    private float scaleX;
    private float scaleY;
    void OnEnable()
    {
        DontDestroyOnLoad(this.gameObject);
        // Ratios of the real screen to the 1920x1080 design size, used to turn touch pixels into
        // design units.
        scaleX = Screen.width / _screenWidth;
        scaleY = Screen.height / _screenHeight;
        EasyTouch.On_TouchStart += TouchStartHanlder;

        halfSreen = new Vector2(_screenWidth / 2, _screenHeight / 2);

        HideTouch();
    }

    private void TouchStartHanlder(Gesture gesture)
    {
        
        if (SceneManager.GetActiveScene().name != Global.SCENE_BATTLE)
        {
            
            ShowTouch();
            gesture.startPosition.x /= scaleX;
            gesture.startPosition.y /= scaleY;
            // Design-space offset from the screen centre. On a 960x540 screen the scale is 0.5, so
            // a touch at (480,270) becomes (960,540) and the offset is (0,0).
            Vector2 deltaPos = gesture.startPosition - halfSreen;
            touch.transform.localPosition = deltaPos;
            this.PlayTouchParticleSystem();
        }
    }
    void HideTouch()
    {
        touch.SetActive(false);
    }

    void ShowTouch()
    {
        touch.SetActive(true);
    }
    void PlayTouchParticleSystem()
    {

        ParticleSystem[] pss = touch.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem ps in pss)
        {
            // Stopping before Play restarts a system that is still playing from the previous
            // touch.
            ps.Stop();
            ps.Play();
        }
    }
    void OnDisable()
    {
        // Pairs with the subscription in OnEnable, so a disabled object stops receiving touches.
        EasyTouch.On_TouchStart -= TouchStartHanlder;
    }

    private void Update()
    {
    }
}
