/*
 * Runs the build phase of a tower-defence map: it holds the player's money, turns left clicks on
 * MapCube colliders into turret builds or panel selection, and drives the floating upgrade panel.
 * The toggle handlers choose which TurretDate the next click builds. Update raycasts the click,
 * spends money through ChangerMonay and passes the data to MapCube.BuildTurret, or opens the panel
 * over an occupied cube and stores that cube in selectedMapCube. Every frame Update also writes
 * that cube's costs and stats for its UpgradeLevel (0 to 9) into the panel texts, and the upgrade
 * and destroy buttons charge or refund by the same level before hiding the panel through the
 * HideUpgradeUI coroutine. Enemy credits kill rewards through the static buildManger, which Start
 * assigns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class  BuildManager : MonoBehaviour
{
    //兵塔数据
    public TurretDate laserTurretDate;
    /// <summary>
    /// Like laserTurretDate, this field and the next two are assigned in the Inspector and copied
    /// into selectedTurretDate by the toggle handlers when their toggle turns on.
    /// </summary>
    public TurretDate missileTurretDate;
    public TurretDate standerTurretDate;
    public TurretDate FuTouTurretDate;

    //获取动画
    public Animator moneyAnimator;
    
    
    //当前选择炮塔
    public TurretDate selectedTurretDate;

    //UI
    public Text moneyText;
    /// <summary>
    /// Shows the cost of the selected turret's next upgrade after an up arrow, or a fixed label
    /// once UpgradeLevel is 9.
    /// </summary>
    public Text selectedMapCubeMoney;
    /// <summary>
    /// Shows the amount paid for the current level, the same figure OnDestoryButtonDown refunds at
    /// that level; at level 0 it is the build cost.
    /// </summary>
    public Text selectedMapCubeGOMoney;
    /// <summary>
    /// Current damage, range and attack speed of the selected turret.
    /// </summary>
    public Text paotashuxing;
    /// <summary>
    /// Stats for the level after the current one; the level 9 block leaves it as it was.
    /// </summary>
    public Text xiajishuxing;

    //升级界面
    public GameObject upgradeCanvas;
    //升级按钮
    public  Button upgradeButton;


    //炮塔方块数据

    public MapCube selectedMapCube;
    //升级面板动画
    private Animator upgradeCanvasAnimator;
    //生成静态（唯一存在的)
   public  static BuildManager buildManger;
    
    //方块（自身)
    public MapCube mapCube;
    //初始金钱
    private int money = 200;


    /// <summary>
    /// Adds change to the private balance, negative to spend and positive to earn, and rewrites the
    /// money label with a currency sign; the default 0 only refreshes the label. No floor is
    /// applied here, so callers that spend check money first: with 200 and a build cost of 150, the
    /// click path passes -150 and leaves 50.
    /// </summary>
    public void ChangerMonay(int change = 0)
    {
        money += change;

        moneyText.text = "￥"+money;


    }
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start so Enemy can reach this instance through the static field when it pays
        // out a kill reward.
        buildManger = this;

        
        
        // Cached once because HideUpgradeUI fires its Hide trigger on every close.
        upgradeCanvasAnimator = upgradeCanvas.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only a left-button press that is not over a UI element is handled, so clicks on the
        // toggles and panel buttons do not also hit a cube behind them.
        if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The ray is limited to 1000 units and to the MapCube layer, so colliders on other
            // layers are ignored.
            if (Physics.Raycast(ray, out hit, 1000, LayerMask.GetMask("MapCube")))
            {
                // The hit cube is kept in the public mapCube field, replacing the one from the
                // previous click.
                mapCube = hit.collider.GetComponent<MapCube>();
                //修建普通炮
                if (selectedTurretDate != null && mapCube.turretGo == null) //鼠标正位于地图上，且点击鼠标，且底下没有炮塔
                {
                    // Building needs a chosen turret and an empty cube; with enough money the cost
                    // is taken before BuildTurret runs, otherwise only the money label's flicker
                    // trigger fires and nothing is built.
                    if (money >= selectedTurretDate.cost)
                    {
                        ChangerMonay(-selectedTurretDate.cost);
                        mapCube.BuildTurret(selectedTurretDate);
                        //修建
                    }
                    else
                       
                    {
                        //金钱不足
                        moneyAnimator.SetTrigger("flicker");
                    }
                    
                    
                }
                //调用升级函数
                else if(mapCube.turretGo != null)
                {
                    // An occupied cube opens the panel. When selectedMapCube equals the clicked
                    // cube's turretGo and the panel is already active, the pending hide is
                    // cancelled instead; in every other case ShowUpgradeUI moves the panel to the
                    // cube.
                    if(selectedMapCube == mapCube.turretGo && upgradeCanvas.activeInHierarchy)
                    {
                        // Cancelling the hide keeps the panel that is already open on screen.
                        StopCoroutine("HideUpgradeUI");
                        


                    }
                    else
                    {
                        ShowUpgradeUI(mapCube.transform.position);
                    }
                    // Either way this cube becomes the one the panel texts, the upgrade button and
                    // the destroy button act on.
                    selectedMapCube = mapCube;
                }
            }              
        }
        // From here every frame copies the selected cube's figures into the panel, one block per
        // UpgradeLevel from 0 to 9; each block tests a different level, so only one runs. At level
        // n the arrow label shows the cost of step n+1, the paid label shows the cost of level n,
        // and the stat lines show the level n and level n+1 values, with level 0 using the base
        // Damage, Range and cost.
        if(selectedMapCube.UpgradeLevel == 0)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost1Upgade;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost;
            // A prefab tagged Laser prints a fixed instant-speed text instead of a gongjisudu
            // value, here and in every later block.
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Damage + " 范围：" + selectedMapCube.turretData.Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level1Damage + " 范围：" + selectedMapCube.turretData.Level1Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Damage + " 范围：" + selectedMapCube.turretData.Range + " 速度：" + selectedMapCube.turretData.gongjisudu;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level1Damage + " 范围：" + selectedMapCube.turretData.Level1Range + " 速度：" + selectedMapCube.turretData.gongjisudu1;
            }

        }
        // Example: at level 1 the panel asks cost2Upgada for the next step and lists cost1Upgade
        // as paid, matching what the upgrade and destroy handlers use at that level.
        if (selectedMapCube.UpgradeLevel == 1)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost2Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost1Upgade;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level1Damage + " 范围：" + selectedMapCube.turretData.Level1Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level2Damage + " 范围：" + selectedMapCube.turretData.Level2Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level1Damage + " 范围：" + selectedMapCube.turretData.Level1Range + " 速度：" + selectedMapCube.turretData.gongjisudu1;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level2Damage + " 范围：" + selectedMapCube.turretData.Level2Range + " 速度：" + selectedMapCube.turretData.gongjisudu2;
            }
        }
        if (selectedMapCube.UpgradeLevel == 2)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost3Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost2Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level2Damage + " 范围：" + selectedMapCube.turretData.Level2Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level3Damage + " 范围：" + selectedMapCube.turretData.Level3Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level2Damage + " 范围：" + selectedMapCube.turretData.Level2Range + " 速度：" + selectedMapCube.turretData.gongjisudu2;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level3Damage + " 范围：" + selectedMapCube.turretData.Level3Range + " 速度：" + selectedMapCube.turretData.gongjisudu3;
            }

        }
        if (selectedMapCube.UpgradeLevel == 3)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost4Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost3Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level3Damage + " 范围：" + selectedMapCube.turretData.Level3Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level4Damage + " 范围：" + selectedMapCube.turretData.Level4Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level3Damage + " 范围：" + selectedMapCube.turretData.Level3Range + " 速度：" + selectedMapCube.turretData.gongjisudu3;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level4Damage + " 范围：" + selectedMapCube.turretData.Level4Range + " 速度：" + selectedMapCube.turretData.gongjisudu4;
            }
        }
        if (selectedMapCube.UpgradeLevel == 4)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost5Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost4Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level4Damage + " 范围：" + selectedMapCube.turretData.Level4Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level5Damage + " 范围：" + selectedMapCube.turretData.Level5Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level4Damage + " 范围：" + selectedMapCube.turretData.Level4Range + " 速度：" + selectedMapCube.turretData.gongjisudu4;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level5Damage + " 范围：" + selectedMapCube.turretData.Level5Range + " 速度：" + selectedMapCube.turretData.gongjisudu5;
            }
        }
        if (selectedMapCube.UpgradeLevel == 5)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost6Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost5Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level5Damage + " 范围：" + selectedMapCube.turretData.Level5Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level6Damage + " 范围：" + selectedMapCube.turretData.Level6Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level5Damage + " 范围：" + selectedMapCube.turretData.Level5Range + " 速度：" + selectedMapCube.turretData.gongjisudu5;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level6Damage + " 范围：" + selectedMapCube.turretData.Level6Range + " 速度：" + selectedMapCube.turretData.gongjisudu6;
            }
        }
        if (selectedMapCube.UpgradeLevel == 6)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost7Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost6Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level6Damage + " 范围：" + selectedMapCube.turretData.Level6Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level7Damage + " 范围：" + selectedMapCube.turretData.Level7Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level6Damage + " 范围：" + selectedMapCube.turretData.Level6Range + " 速度：" + selectedMapCube.turretData.gongjisudu6;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level7Damage + " 范围：" + selectedMapCube.turretData.Level7Range + " 速度：" + selectedMapCube.turretData.gongjisudu7;
            }
        }
        if (selectedMapCube.UpgradeLevel == 7)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost8Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost7Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level7Damage + " 范围：" + selectedMapCube.turretData.Level7Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level8Damage + " 范围：" + selectedMapCube.turretData.Level8Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level7Damage + " 范围：" + selectedMapCube.turretData.Level7Range + " 速度：" + selectedMapCube.turretData.gongjisudu7;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level8Damage + " 范围：" + selectedMapCube.turretData.Level8Range + " 速度：" + selectedMapCube.turretData.gongjisudu8;
            }
        }
        if (selectedMapCube.UpgradeLevel == 8)
        {
            selectedMapCubeMoney.text = "↑" + selectedMapCube.turretData.cost9Upgada;
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost8Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level8Damage + " 范围：" + selectedMapCube.turretData.Level8Range + " 速度：即时";
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level9Damage + " 范围：" + selectedMapCube.turretData.Level9Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level8Damage + " 范围：" + selectedMapCube.turretData.Level8Range + " 速度：" + selectedMapCube.turretData.gongjisudu8;
                xiajishuxing.text = "下级属性： 攻击：" + selectedMapCube.turretData.Level9Damage + " 范围：" + selectedMapCube.turretData.Level9Range + " 速度：" + selectedMapCube.turretData.gongjisudu9;
            }
        }
        // Level 9 is the top: the arrow label switches to a fixed text and only the current stats
        // line is written.
        if (selectedMapCube.UpgradeLevel == 9)
        {
            selectedMapCubeMoney.text = "已满级";
            selectedMapCubeGOMoney.text = string.Empty + selectedMapCube.turretData.cost9Upgada;
            if (selectedMapCube.turretData.turretPrefab.tag == "Laser")
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level9Damage + " 范围：" + selectedMapCube.turretData.Level9Range + " 速度：即时";
            }
            else
            {
                paotashuxing.text = "当前属性： 攻击：" + selectedMapCube.turretData.Level9Damage + " 范围：" + selectedMapCube.turretData.Level9Range + " 速度：" + selectedMapCube.turretData.gongjisudu9;
            }
        }


    }
    //激光箭塔建造
    public void OnLaserSelected(bool ison)
    {
        // A toggle's callback also fires with false when it turns off; only the true call changes
        // the selection, so switching a toggle off keeps the last chosen turret.
        if (ison)
        {
            selectedTurretDate = laserTurretDate;
        }
       
    }
    //导弹炮塔建造
    public void OnMissileSelectted(bool ison)
    {
        if (ison)
        {
            selectedTurretDate = missileTurretDate;
        }
    }
    //标准炮塔建造
    public void OnStanderSelected(bool ison)
    {
        if (ison)
        {
            selectedTurretDate = standerTurretDate;
        }
    }
    //辅助炮塔建造
    public void OnFuTouSelected(bool ison)
    {
            selectedTurretDate = FuTouTurretDate;
        
    }






    //显示于隐藏升级界面
    private void ShowUpgradeUI(Vector3 upgradeUIPos ,bool isDisableUpgrade = false)
    {
        
        // Any pending HideUpgradeUI is stopped first so its delayed SetActive(false) cannot close
        // the panel that is being opened.
        StopCoroutine("HideUpgradeUI");
        // Turning the canvas off and on again re-enables it even when it was already visible, so
        // its Animator starts over from its default state before the panel is moved.
        upgradeCanvas.SetActive(false);
        upgradeCanvas.SetActive(true);
        upgradeCanvas.transform.position = upgradeUIPos;
        // isDisableUpgrade defaults to false and Update passes no value, so the upgrade button is
        // interactable each time the panel opens.
        upgradeButton.interactable = !isDisableUpgrade;

    }
    /// <summary>
    /// Started and stopped by its string name, which is what lets StopCoroutine("HideUpgradeUI")
    /// cancel it. It fires the Hide trigger, waits 0.3 s of scaled time for the animation, and only
    /// then deactivates the canvas.
    /// </summary>
    IEnumerator HideUpgradeUI()
    {
        upgradeCanvasAnimator.SetTrigger("Hide");
        yield return new WaitForSeconds(0.3f);
        upgradeCanvas.SetActive(false);

    }
    //处理函数
    //升级按钮点击事件
    public void OnUpgradeButtonDown()
    {
       
        // One block per level, tested from 8 down to 0, each reading UpgradeLevel afresh. If an
        // Upgrade call raises the level, the blocks still ahead only test lower levels, so one
        // click advances at most one step. Going up from level n costs cost(n+1) and calls the
        // matching Upgrade method; too little money fires the flicker trigger and leaves the panel
        // open. At level 9 no block matches and the click does nothing.
        if (money >= selectedMapCube.turretData.cost9Upgada && selectedMapCube.UpgradeLevel == 8)
        {
            ChangerMonay(-selectedMapCube.turretData.cost9Upgada);
            selectedMapCube.Upgrade8Turret();
            // A successful upgrade closes the panel with its hide animation.
            StartCoroutine("HideUpgradeUI");

        }
        else if (selectedMapCube.UpgradeLevel == 8)
        {
            moneyAnimator.SetTrigger("flicker");
        }

        if (money >= selectedMapCube.turretData.cost8Upgada && selectedMapCube.UpgradeLevel == 7)
        {
            
            ChangerMonay(-selectedMapCube.turretData.cost8Upgada);
            selectedMapCube.Upgrade7Turret();
            StartCoroutine("HideUpgradeUI");
        }
        else if (selectedMapCube.UpgradeLevel == 7)
        {
            moneyAnimator.SetTrigger("flicker");
        }

        if (money >= selectedMapCube.turretData.cost7Upgada && selectedMapCube.UpgradeLevel == 6)
        {
            
            ChangerMonay(-selectedMapCube.turretData.cost7Upgada);
            selectedMapCube.Upgrade6Turret();
            StartCoroutine("HideUpgradeUI");
        }
        else if (selectedMapCube.UpgradeLevel == 6)
        {
            moneyAnimator.SetTrigger("flicker");
        }

        if (money >= selectedMapCube.turretData.cost6Upgada && selectedMapCube.UpgradeLevel == 5)
        {
            ChangerMonay(-selectedMapCube.turretData.cost6Upgada);
            selectedMapCube.Upgrade5Turret();
            StartCoroutine("HideUpgradeUI");
        }
        else if (selectedMapCube.UpgradeLevel == 5)
        {
            moneyAnimator.SetTrigger("flicker");
        }

        if (money >= selectedMapCube.turretData.cost5Upgada && selectedMapCube.UpgradeLevel == 4)
        {
            ChangerMonay(-selectedMapCube.turretData.cost5Upgada);
            selectedMapCube.Upgrade4Turret();
            StartCoroutine("HideUpgradeUI");
        }
        else if (selectedMapCube.UpgradeLevel == 4)
        {
            moneyAnimator.SetTrigger("flicker");
        }

        if (money >= selectedMapCube.turretData.cost4Upgada && selectedMapCube.UpgradeLevel == 3)
        {
            ChangerMonay(-selectedMapCube.turretData.cost4Upgada);
            selectedMapCube.Upgrade3Turret();
            StartCoroutine("HideUpgradeUI");

        }
        else if (selectedMapCube.UpgradeLevel == 3)
        {
            moneyAnimator.SetTrigger("flicker");
        }
        
       

        if (money >= selectedMapCube.turretData.cost3Upgada && selectedMapCube.UpgradeLevel == 2)
            {
                ChangerMonay(-selectedMapCube.turretData.cost3Upgada);
                selectedMapCube.Upgrade2Turret();
            StartCoroutine("HideUpgradeUI");

            }
            else if (selectedMapCube.UpgradeLevel == 2)
            {
                moneyAnimator.SetTrigger("flicker");
            }



        if (money >= selectedMapCube.turretData.cost2Upgada && selectedMapCube.UpgradeLevel == 1)
        {
            ChangerMonay(-selectedMapCube.turretData.cost2Upgada);
            selectedMapCube.Upgrade1Turret();
            StartCoroutine("HideUpgradeUI");

        }
        else if (selectedMapCube.UpgradeLevel == 1)
        {
            moneyAnimator.SetTrigger("flicker");
        }


        // Level 0 uses cost1Upgade and the unnumbered UpgradeTurret method.
        if (money >= selectedMapCube.turretData.cost1Upgade && selectedMapCube.UpgradeLevel == 0)
        {
            ChangerMonay(-selectedMapCube.turretData.cost1Upgade);
            selectedMapCube.UpgradeTurret();
            StartCoroutine("HideUpgradeUI");

        }
        else if (selectedMapCube.UpgradeLevel == 0)
        {
            moneyAnimator.SetTrigger("flicker");
        }


    }
    //摧毁按钮事件
    public void OnDestoryButtonDown()
    {
    
        // Refunds the figure the panel lists as paid for the current level: level 0 returns the
        // build cost and level n returns the cost of step n, so a level 2 turret returns
        // cost2Upgada. Only that one amount comes back, not the sum of earlier steps.
        if (selectedMapCube.UpgradeLevel == 0)
        {
            ChangerMonay(selectedMapCube.turretData.cost);
        }
        if (selectedMapCube.UpgradeLevel == 1)
        {
            ChangerMonay(selectedMapCube.turretData.cost1Upgade);
        }
        if (selectedMapCube.UpgradeLevel == 2)
        {
            ChangerMonay(selectedMapCube.turretData.cost2Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 3)
        {
            ChangerMonay(selectedMapCube.turretData.cost3Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 4)
        {
            ChangerMonay(selectedMapCube.turretData.cost4Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 5)
        {
            ChangerMonay(selectedMapCube.turretData.cost5Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 6)
        {
            ChangerMonay(selectedMapCube.turretData.cost6Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 7)
        {
            ChangerMonay(selectedMapCube.turretData.cost7Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 8)
        {
            ChangerMonay(selectedMapCube.turretData.cost8Upgada);
        }
        if (selectedMapCube.UpgradeLevel == 9)
        {
            ChangerMonay(selectedMapCube.turretData.cost9Upgada);
        }


        // The refund is read from the cube's data before DestroyTurrct is called on it, and then
        // the panel is hidden.
        selectedMapCube.DestroyTurrct();
        StartCoroutine("HideUpgradeUI");
    }
}
