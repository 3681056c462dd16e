/*
 * Plays a one-shot circle burst on a UI Image. Show places the image, zeroes its scale and
 * activates it. Update then waits out the delay, and over 0.5 seconds grows the scale from 0 to 1
 * while fading alpha from 1 to 0 on an ease-out curve, then deactivates the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// サークルを発射して消えるイメージ
/// </summary>
public class TCircle_Image : MonoBehaviour
{
    private Image FSelf_Image;

    private float FAction_Time0;
    private float FAction_Time1;
    private float FDelay_Time;

    public TCircle_Image()
    {
    }

    void Awake()
    {
        FSelf_Image = GetComponent<Image>();
    }
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (FDelay_Time > 0.0f)
        {
            FDelay_Time -= Time.deltaTime;
            if (FDelay_Time < 0.0f)
            {
                FDelay_Time = 0.0f;
            }
            // Returning here makes the burst start on the frame after the delay reaches zero, not
            // on the same frame.
            return ;
        }
        if (FAction_Time1 > 0.0f)
        {
            FAction_Time1 -= Time.deltaTime;
            if (FAction_Time1 < 0.0f)
            {
                FAction_Time1 = 0.0f;
            }
            // RP runs from 0 to 1; for example, with 0.5 seconds in total and 0.2 seconds left, RP
            // is 1 - 0.4 = 0.6.
            float RP = 1.0f - (FAction_Time1 / FAction_Time0);
            FSelf_Image.rectTransform.localScale = Vector3.one * Mathfx.easeOutQuad(0f, 1f, RP);
            FSelf_Image.color = new Color(1f, 1f, 1f, Mathfx.easeOutQuad(1f, 0f, RP));
            // An exact comparison works because the clamp above sets the time to exactly zero.
            if (FAction_Time1 == 0.0f)
            {
                gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 表示
    /// </summary>
    public void Show(Vector3 _vec, float _delay)
    {
        FDelay_Time = _delay;
        FAction_Time0 = FAction_Time1 = 0.5f;
        FSelf_Image.rectTransform.localScale = Vector3.zero;
        FSelf_Image.rectTransform.position   = _vec;
        gameObject.gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
