/*
 * Registers itself as Instance on Awake. Its public methods have empty bodies, and PushInsertState
 * only waits half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BelviNia.EvviTec.TJMiniAd;
using BelviNia.EvviTec.Ads;


/// <summary>
/// 用于展示互推界面
/// </summary>
public class PushPanel : MonoBehaviour
{    
    public static PushPanel Instance;

    private void Awake()
    {
        // The last panel to wake replaces any earlier one.
        Instance = this;
    }
    void Start () {
		
	}
	
	void Update () {
		
	}
        
    /// <summary>
    /// 互推调用
    /// </summary>
    public void PushInsertClick()
    {
        
    }

    /// <summary>
    /// 点击广告图标事件
    /// </summary>
    public void PushInsertClickUrl()
    {
        
    }


    /// <summary>
    /// 情况点击的状态
    /// </summary>
    public void PushInsertClose()
    {
        
    }

    /// <summary>
    /// 延时显示广告
    /// </summary>
    /// <returns></returns>
    IEnumerator PushInsertState()
    {
        yield return new WaitForSeconds(0.5f);
    }
}
