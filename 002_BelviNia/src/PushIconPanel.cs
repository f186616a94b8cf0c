/*
 * Shows a promotional icon supplied by TJMain on top of the UI. PushClick waits, retries once if
 * the icon is not ready, and shows it only while the ad location is Open. PushIconClose hides the
 * icon and asks TJMain to refresh the icon data for the next showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BelviNia.EvviTec.TJMiniAd;
using BelviNia.EvviTec.Ads; //图标广告状态
using BelviNia.Tools;


public class PushIconPanel : MonoBehaviour
{
    public Image icon_image;
    public Image icon_close;

    public static PushIconPanel Instance;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Debug.Log("--------------------互推开始-------------------------");
    }
    private void Update()
    {
        // Called every frame so the panel stays the last sibling and draws above screens that are
        // reordered later.
        transform.SetAsLastSibling();
    }

    
    /// <summary>
    /// 互推调用
    /// </summary>
    public void PushClick()
    {
        // The icon can take about 3 s to appear: 1 s of waiting, plus 2 s more if the first
        // readiness check fails.
        StartCoroutine("PushMiniIconAdShow");
    }
    IEnumerator PushMiniIconAdShow()
    {
        //播放间隔
        yield return new WaitForSeconds(1.0f);

        if (TJMain.Instance.isIconReady() == false)//是否在该广告位下获得图标广告可用
        {
            yield return new WaitForSeconds(2.0f); //未获得可用刷新，等一会再请求
        }
        // 用于关闭或开启广告位
        if (TJSingleton<TJSDK>.Instance.GetAdLocState() != AdLocation.AdLocState.Open)
        {
            yield break;
        }

        // Readiness is checked again because only one retry happens. If the icon is still not
        // ready, nothing is shown this time.
        if (TJMain.Instance.isIconReady())
        {
            Debug.Log("-----------互推Icon准备好--------------");
            icon_image.enabled = true;
            icon_close.enabled = true;
            icon_image.sprite = TJMain.Instance.GetIconData().iconSprite;
            TJMain.Instance.ShowIconEvent();   // 显示事件，遵守统计的时候需要调用
        }
        else
        {
            Debug.Log("-------------互推Icon 没有准备好----------");
        }
    }
    /// <summary>
    /// 点击广告图标事件
    /// </summary>
    public void PushIconClickUrl()
    {
        Debug.Log("------打开互推的链接---------");
        TJMain.Instance.OpenIconUrl();
    }

    public void PushIconClose()
    {
        StartCoroutine("PushIconDelayClose");
    }
    IEnumerator PushIconDelayClose()
    {
        yield return new WaitForSeconds(0.1f);
        // An icon that is not showing gets a further 2 s before the refresh.
        if  (icon_image.enabled == false)
        {
            yield return new WaitForSeconds(2.0f); 
        }
        Debug.Log("-------互推结束--------------------------");
        icon_image.enabled = false;
        icon_close.enabled = false;
        //这行必须关闭，否则点击的时候配置文件可能还没加载，跳转连接会为空
        TJMain.Instance.FreshAdData(ADTYPE.ADTYPE_ICON);
        TJMain.Instance.FreshIcon();
        //下次展示的时候可能会跟新完成了,再关闭icon
        icon_image.enabled = false;
        icon_close.enabled = false;
    }
}
