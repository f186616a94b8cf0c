/*
 * Runs the jump loop: while Bo_Charged is set elsewhere, FixedUpdate grows Power up to about 1.5
 * and squashes the player and the current Step. On release, Jump tweens the player toward NextStep
 * by Power × 6 units. A raycast at the landing point decides the result at once: "Plane" ends the
 * game two seconds later, and another Step becomes CurrentStep and a new NextStep is built. The
 * tween's completion then scores the landing or plays the other clip. GameStart resets the static
 * state and is run again through GameRestartEvent. instance must be set in Awake before Score is
 * written.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameCtrl : MonoBehaviour
{
    public static GameCtrl instance;
    public static System.Action GameRestartEvent;//遊戲重開
    public static System.Action JumpEvent;

    public Transform GameCamera;
    public Transform Player;
    public Animation Anim_Player;
    public Animation Anim_Center;
    public ParticleSystem EF_Power;//蓄力特效
    public ParticleSystem EF_Jump;//跳躍軌跡

    public Step[] Pref_Step;

    public Text Text_Score;//分數
    public TextMesh Text_AddScore;//加分

    /// <summary>
    /// The int overload of Random.Range excludes the maximum, so any index from 0 to Length - 1 can
    /// be chosen.
    /// </summary>
    private Step RandomStep=>Pref_Step[Random.Range(0,Pref_Step.Length)];//隨機取出Step
    /// <summary>
    /// Jump skips the StepCount increment while this is true, so within this class the count cannot
    /// pass a multiple of 20 until the DataManager check fails.
    /// </summary>
    public static bool Bo_ShowPoetry => StepCount % 20 == 0 && DataManager.ID < DataManager.PoetryCount;

    public static bool Bo_Resurrect;//是否已復活
    public static bool Bo_Charged=false;//是否正在蓄力
    public static bool Bo_GameStart = false;//遊戲是否已開始


    public static int score;
    public static int Score
    {
        get => score;
        // Every write also updates Record when it is beaten and refreshes Text_Score, which needs
        // instance set by Awake.
        set 
        {
            score = value;
            if (score > Record)
                Record = score;
            instance.Text_Score.text =string.Format("- {0} -",score);
        }
    }//總分數
    
    public static int Record//最高紀錄
    {
        get => PlayerPrefs.GetInt("Record", 0);
        set => PlayerPrefs.SetInt("Record", value);
    }

    public static int StepCount;//跳躍方塊次數

    public static int ComboNum = 1;//連擊次數

    public static int Direction = 1;//玩家方向

    private float Power = 0;//玩家跳躍力度

    public static Step CurrentStep;//目前玩家站立的Step

    public static Step NextStep;//下個Step

    private bool Bo_AddScore;//是否有加分

    private Vector3 CameraTargetPos 
    {
        get 
        {
            if (CurrentStep != null)
            {
                // Places the camera above and behind the current step; e.g. Direction 1 with the
                // step at (3, 0, 3) gives (5, 9.7, -8). A null step gives the origin.
                return CurrentStep.transform.position + new Vector3(2 * Direction, 9.7f, -11f);
            }
            else
                return Vector3.zero;
        }
    }
    /// <summary>
    /// The upper bound grows linearly from 3 at score 0 to 4 at score 100 and stays there; e.g.
    /// score 50 draws from 2 to 3.5.
    /// </summary>
    private float StepDistance => Random.Range(2f,Mathf.Lerp(3f,4f,Mathf.Min(1f,Score/100f)));

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        GameStart();
        GameRestartEvent += GameStart;
    }

    private void FixedUpdate()
    {
        if (Bo_GameStart)
        {
            if (Bo_Charged)//蓄力
            {
                // While the player is still tweening from a jump, charging is skipped so no Power
                // builds up.
                if (!Bo_GameStart || DOTween.IsTweening(Player))
                    return;
                // Power rises by deltaTime on each fixed step, so a full charge takes about 1.5 s.
                // At Power 1 the player's Y scale is 0.3, its Y position -0.14 and the step's Y
                // scale 0.6.
                if (Power < 1.5f)
                {
                    if (!EF_Power.isPlaying)//蓄力特效
                    {
                        EF_Power.Play();
                        // Index 4 loops until Jump or PlayerDie stops it.
                        AudioManager.Play(4,true);
                    }
                    Player.SetLocalScaleY(0.4f - 0.1f * Power);
                    Player.SetPositionY(-0.14f * Power);

                    CurrentStep.transform.SetLocalScaleY(1- 0.4f * Power);

                    Power += Time.deltaTime;
                }
            }
            else
            {
                // A release is seen as Bo_Charged cleared while Power is left over; Jump sets
                // Power back to 0, so this runs once per charge.
                if (Power > 0)//跳躍
                {
                    EF_Power.Stop();
                    Jump();               
                }
            }
        }
    }
    private void GameOver()
    {
        // The GameOver scene opens only while a resurrect is still unused and Score is above 10;
        // otherwise the Finish scene is shown.
        if (Bo_Resurrect&&Score>10)
            SceneManager.instance.OpenScene(SceneManager.SceneName.GameOver);
        else
            SceneManager.instance.ChangeTo(SceneManager.SceneName.Finish);
    }
    public static void GameRestart()
    {
        GameRestartEvent?.Invoke();
    }
    private void GameStart()//遊戲開始設定
    {
        Bo_GameStart = false;
        Bo_Resurrect = true;
        Score = 0;
        Power = 0;
        ComboNum = 1;
        // Starting at 18 means two scored landings reach 20, so the Step built on the next landing
        // gets poetry text.
        StepCount = 18;
        DataManager.Line = 0;
        Direction = 1;
        // The first step is always Pref_Step[0], placed at the origin.
        CurrentStep = Instantiate(Pref_Step[0], Vector3.zero, Quaternion.identity);//生成第一塊Step
        CurrentStep.JumpCount++;
        // Kinematic, so physics leaves the ball alone until a fall or death hands it over.
        Anim_Player.GetComponent<Rigidbody>().isKinematic = true;
        Anim_Player.transform.localPosition = new Vector3(0, 4.3f, 0);//設定玩家手上有球
        Anim_Player.transform.eulerAngles = Vector3.zero;
        Player.position = Vector3.zero;
        GameCamera.position = CameraTargetPos;
        BuildNextStep(Direction,StepDistance);
        Bo_GameStart = true;
    }
    public void Resurrect()//復活
    {
        // Moves the player onto NextStep as if the missed jump had landed, after recycling the old
        // step unless it exploded.
        if(!CurrentStep.Bo_Explode)
            CurrentStep.Recycle();//上個Step還原
        CurrentStep = NextStep;
        CurrentStep.JumpCount++;
        if (CurrentStep.Bo_Explode)
            CurrentStep.CancelExplode();
        Power = 0;
        Bo_Resurrect = false;

        // Shrinks the player to zero, repositions it while invisible, then grows it back;
        // Bo_GameStart is set only at the end, so FixedUpdate stays idle until then.
        Anim_Player.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
        {
            Anim_Player.GetComponent<Rigidbody>().isKinematic = true;
            Anim_Player.transform.localPosition = new Vector3(0, 4.3f, 0);//設定玩家手上有球
            Anim_Player.transform.eulerAngles = Vector3.zero;
            Player.position = CurrentStep.transform.position;
            // CurrentStep and NextStep are the same step here, so the new step follows that step's
            // own Direction.
            BuildNextStep(NextStep.Direction, StepDistance);
            CheckCamera();
            Anim_Player.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);
            Bo_GameStart = true;
        });
    }
    private void BuildNextStep(int _dir, float _dis)//生成下個Step
    {
        Direction = _dir;
        // The new step is _dis ahead in z and _dis × Direction in x; e.g. 2.5 with Direction -1
        // gives (-2.5, 0, 2.5) from the current step.
        NextStep = Instantiate(RandomStep, CurrentStep.transform.position + new Vector3(_dis * Direction, 0f, _dis), Quaternion.identity);
        if (Bo_ShowPoetry)
        {
            NextStep.Direction = _dir;
            NextStep.SetText(DataManager.GetPoetryContent());
        }
        else
            NextStep.Direction = -1 + 2 * Random.Range(0, 2);
    }

    private void Jump()//玩家跳躍
    {
        AudioManager.Stop(4);
        Player.SetLocalScaleY(0.4f);
        Player.SetPositionY(0);
        CurrentStep.transform.DOScaleY(1, 0.3f).SetEase(Ease.OutBack);
        // The target depends only on Power, not on the gap; e.g. Power 0.5 moves the player 3
        // units along the line toward NextStep.
        Vector3 _t = Player.position + (NextStep.transform.position - Player.position).normalized * Power * 6;
        if (_t.x < Player.position.x)
            Anim_Player.Play("JumpL");
        else
            Anim_Player.Play("JumpR");

        // 25/60 s is about 0.42 s; the landing was already settled by the raycast below, which
        // runs before this completes.
        Player.DOMove(_t, 25f/60).OnStart(()=> 
        {
            EF_Jump.Play();
            EF_Jump.startColor= new Color(1, 1, 1, 0.4f);
        }).OnComplete(() =>
        {
            EF_Jump.Stop();
            EF_Jump.startColor = new Color(1, 1, 1, 0f);
            // Bo_GameStart was cleared by the raycast when the target was over "Plane", so the
            // ball is handed to physics and flung.
            if (!Bo_GameStart)
            {
                Anim_Player.GetComponent<Rigidbody>().isKinematic = false;
                Anim_Player.GetComponent<Rigidbody>().angularVelocity = new Vector3(5, 5, 5);
                Anim_Player.GetComponent<Rigidbody>().AddForce(_t / 10, ForceMode.VelocityChange);
            }
            else
            {
                if (Bo_AddScore)
                {
                    if (!Bo_ShowPoetry)
                        StepCount ++;
                    CurrentStep.ReadTime();
                    TextMesh _text = Instantiate(Text_AddScore, Text_AddScore.transform.position, Quaternion.identity);
                    Vector3 v = Player.position;
                    v.z = CurrentStep.transform.position.z;
                    // After the z values are matched, only the x and y offsets count; within 0.13
                    // of the step's centre counts as a combo.
                    float dis = (CurrentStep.transform.position - v).magnitude;
                    if (dis <= 0.13f)//連擊
                    {
                        ComboNum++;
                        _text.text = "x" + ComboNum;
                        GameObject _ef = Instantiate(Anim_Center.gameObject, Anim_Center.transform.position, Quaternion.identity);
                        _ef.transform.SetEulerAnglesX(90);
                        _ef.SetActive(true);
                        Destroy(_ef, 1);
                    }
                    else
                    {
                        ComboNum = 1;
                        _text.text = "+1";
                    }
                    _text.gameObject.SetActive(true);
                    _text.transform.DOMoveY(_text.transform.position.y + 1, 1.5f);
                    float _v = 0;
                    // After a 0.5 s delay _v goes from 0 to 0.5 over 1 s, so the alpha falls from
                    // 1 to 0 before the text is destroyed.
                    DOTween.To(() => _v, x => _v = x, 0.5f, 1f).OnUpdate(() => 
                    {
                        _text.color = new Color(1, 1, 1, Mathf.Lerp(1, 0, _v / 0.5f));
                    }).OnComplete(() =>
                    {
                        Destroy(_text.gameObject);
                    }).SetDelay(0.5f);

  

                    // Consecutive centre landings add 2, 3 and so on; the clip index rises with
                    // the combo, e.g. a combo of 3 plays index 7.
                    Score += ComboNum;
                    AudioManager.Play(4 + ComboNum,false);
                }
                else//玩家落空
                {
                    AudioManager.Play(3);
                }
            }
        });
        // The completion callback reads Bo_AddScore about 0.42 s later, so it sees the value this
        // raycast leaves.
        Bo_AddScore = false;
        RaycastHit hit;
        // The ray starts 2 units above the target and points down; if nothing is hit, the game
        // continues with no score.
        if (Physics.Raycast(_t + new Vector3(0, 2, 0), Vector3.down, out hit))
        {
            if (hit.transform.gameObject.name=="Plane")
            {
                Bo_GameStart = false;
                Invoke("GameOver", 2);
            }
            else if (hit.transform.parent.GetComponent<Step>() != CurrentStep)
            {
                JumpEvent.Invoke();
                Bo_AddScore = true;
                CurrentStep = NextStep;
                BuildNextStep(NextStep.Direction, StepDistance);
            }
        }
        Power = 0;
        // The camera is retargeted at once, so after a landing it pans to the new CurrentStep over
        // one second.
        CheckCamera();
    }
    public void PlayerDie()
    {
        Player.SetLocalScaleY(0.4f);
        EF_Power.Stop();
        Anim_Player.GetComponent<Rigidbody>().isKinematic = false;
        Anim_Player.GetComponent<Rigidbody>().angularVelocity = new Vector3(5, 5, 5);
        // Flings the ball with a random upward velocity and spin, then ends the game two seconds
        // later, the same way a fall does.
        Anim_Player.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-3f,3f), Random.Range(5f, 8f), Random.Range(-3f, 3f)),ForceMode.VelocityChange);
        Bo_GameStart = false;
        AudioManager.Stop(4);
        Invoke("GameOver", 2);
    }
    private void CheckCamera()
    {
        // Kills any camera tween still running so that two moves do not compete.
        GameCamera.transform.DOKill();
        GameCamera.transform.DOMove(CameraTargetPos, 1);
    }
}
