/*
 * This shows and hides five UI panels by setting their GameObjects active or inactive. Each panel
 * has one open method and one close method. No method touches another panel, so several panels can
 * be open at the same time.
 */
using UnityEngine;

public class ZeroPlay : MonoBehaviour
{
    /// <summary>
    /// Each panel field needs a reference set. If one is empty, its methods throw when they run.
    /// </summary>
    public GameObject OperationTipPanel;//操作提示界面
    public GameObject paotajiemian;//炮塔建造界面
    public GameObject shenglitiaojian;//胜利条件界面
    public GameObject TrainingPanel;//联系作者的界面
    public GameObject RecordPanel;
    public void ShowOperationTip()//开启操作提示界面
    {
        OperationTipPanel.SetActive(true);
    }
    public void HideOperationTip()//关闭操作提示界面
    {
        OperationTipPanel.SetActive(false);
    }
    public void ShowTurretPanel()//开启炮塔界面
    {
        paotajiemian.SetActive(true);
    }
    public void paotajiemianguanbi()//关闭炮塔界面
    {
        paotajiemian.SetActive(false);
    }
    public void shenglitiaojiankaiqi()//开启胜利条件界面
    {
        shenglitiaojian.SetActive(true);
    }
    public void shenglitiaojianguanbi()//关闭胜利条件页面
    {
        shenglitiaojian.SetActive(false);
    }
    public void ShowTraining()//开启联系作者页面
    {
        TrainingPanel.SetActive(true);
    }
    public void HideTraining()//关闭联系作者页面
    {
        TrainingPanel.SetActive(false);
    }
    /// <summary>
    /// This opens RecordPanel. jiluguanbi below is the method that closes it.
    /// </summary>
    public void ShowRecord()
    {
        RecordPanel.SetActive(true);
    }
    public void jiluguanbi()
    {
        RecordPanel.SetActive(false);
    }
}
