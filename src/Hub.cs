/*
 * Drives one fighter's in-battle display: the avatar, a percent readout, and two health bars. When
 * health is set, the delay bar keeps showing the old value for a moment. After that it drains down
 * to meet the real bar, so recent damage stays visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hub : MonoBehaviour
{
    public Image IMG_AVATAR;
    public Image IMG_HP;
    public Image IMG_DELAYHP;
    public Text TXT_KI;

    /// <summary>
    /// Seconds the delay bar holds after each health change before it starts to drain.
    /// </summary>
    const float DelayTime = 0.8f;
    float mLastTime;
    public void SetAvatar(string image)
    {
        IMG_AVATAR.sprite = Resources.Load<Sprite>(string.Format("UI/InGameAvatar/{0}", image));
    }

    public void SetHp(float hp_)
    {
        // The delay bar snaps up to the current bar if health has risen past it, or if its hold
        // time has already run out. Otherwise it keeps the higher value left over from an earlier
        // hit.
        if (IMG_HP.fillAmount > IMG_DELAYHP.fillAmount || mLastTime < 0)
        {
            IMG_DELAYHP.fillAmount = IMG_HP.fillAmount;
        }

        mLastTime = DelayTime;
        IMG_HP.fillAmount = hp_;
    }

    public void SetKi(float ki_)
    {
        TXT_KI.text = string.Format("{0}%",(int)ki_);
    }

    public void SetAvatar(Sprite spr)
    {
        IMG_AVATAR.sprite = spr;
    }

    private void Update()
    {
        mLastTime -= Time.deltaTime;
        if (mLastTime < 0)
        {
            // Drains 0.001 per frame and never drops below the real bar. For example, a drop from
            // 0.6 to 0.4 takes 200 frames to catch up.
            IMG_DELAYHP.fillAmount = Mathf.Max(IMG_HP.fillAmount, IMG_DELAYHP.fillAmount - 0.001f);
        }
    }
}
