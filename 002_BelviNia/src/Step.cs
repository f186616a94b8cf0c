/*
 * One platform block. When enabled, it rolls whether it will explode, with a chance that grows
 * with score. It also randomly narrows its cube, drops it in with a bounce during play, and
 * subscribes to GameCtrl's restart and jump events. ReadTime gives an exploding block a red
 * countdown that ends in a blink, its removal, and PlayerDie if the player is on it. CancelExplode
 * undoes this. Other blocks count jumps and recycle themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Step : MonoBehaviour
{
    public ParticleSystem Explode;
    public Transform Cube;
    public Transform Board;
    public TextMesh Text_Board;
    private int _direction;
    public int Direction
    {
        get
        {
            return _direction;
        }
        set
        {
            _direction = value;
            // The cube turns only when ChangeAngle is set: -1 gives Y 0°, and any other value
            // gives -45°.
            if (ChangeAngle)
            {
                if (value == -1)
                {
                    Cube.transform.SetLocalEulerAnglesY(0);
                }
                else
                {
                    Cube.transform.SetLocalEulerAnglesY(-45);
                }
            }
        }
    }
    public bool Bo_Explode = false;
    public bool ChangeAngle = false;
    Material CubeMaterial;
    Tween Countdown;
    Color StartColor;
    float StartY;
    public int JumpCount;
    /// <summary>
    /// Lower bound of the random scale: 0.8 at score 0, 0.65 at 100, and 0.5 from 200 onward.
    /// </summary>
    float LimitScale { get { return Mathf.Lerp(0.8f, 0.5f, Mathf.Min(1, GameCtrl.Score / 200f)); } }
    private void Awake()
    {
        CubeMaterial = Cube.GetComponent<MeshRenderer>().material;
        StartColor = CubeMaterial.GetColor("_EmissionColor");
        StartY = Cube.localPosition.y;
    }
    private void OnEnable()
    {
        if (GameCtrl.Bo_ShowPoetry == false)
        {
            // The integer roll is 10–99. The block explodes when the roll is at most min(80,
            // Score). For example, score 40 explodes on 31 of 90 rolls (about 34%), and below
            // score 10 it never explodes.
            Bo_Explode = Random.Range(10, 100) <= Mathf.Min(80, GameCtrl.Score);
        }
        else
        {
            // While poetry is shown, the roll is skipped and the block needs one extra jump before
            // it recycles.
            JumpCount--;
        }
        if (Bo_Explode)
        {
            CubeMaterial.SetColor("_EmissionColor", Color.Lerp(StartColor, Color.red, 0.4f));
        }

        // Only X and Z are scaled randomly; Y is set to 1.
        Vector3 v = Cube.localScale * Random.Range(LimitScale, 1);
        v.y = 1;
        Cube.localScale = v;
        if (GameCtrl.Bo_GameStart)
        {
            Cube.SetLocalPositionY(5);
            Cube.DOLocalMoveY(StartY, 1).SetEase(Ease.OutBounce);
        }
        // These subscriptions pair with OnDisable, so inactive blocks get no static events.
        GameCtrl.GameRestartEvent += GameRestart;
        GameCtrl.JumpEvent += JumpEvent;
    }
    private void OnDisable()
    {
        GameCtrl.GameRestartEvent -= GameRestart;
        GameCtrl.JumpEvent -= JumpEvent;
    }
    private void OnDestroy()
    {
        // The material is this block's own copy, so it goes with the block.
        Destroy(CubeMaterial);
    }
    public void SetText(string _str)
    {
        if (string.IsNullOrEmpty(_str))//没有诗词的时候
        {
            return;
        }
        Text_Board.text = _str;
        SetBoard();

    }

    /// <summary>
    /// 设置牌子,初始的时候按照小的设置
    /// </summary>
    void SetBoard()
    {
        // The offsets are local to the block and are applied before unparenting. Direction 1 puts
        // the board 2 units right, turned 30°; any other direction mirrors it.
        if (GameCtrl.Direction == 1)
        {
            Board.transform.localPosition = new Vector3(2, 6, -1.5f);
            Board.transform.localEulerAngles = new Vector3(0, 30, 0);
            Board.transform.localScale = new Vector3(4.5f, 0.1f, 1);
        }
        else
        {
            Board.transform.localPosition = new Vector3(-2, 6, -1.5f);
            Board.transform.localEulerAngles = new Vector3(0, -30, 0);
            Board.transform.localScale = new Vector3(4.5f, 0.1f, 1);
        }
        Board.gameObject.SetActive(true);
        // Recycle and GameRestart reparent the board, so it is destroyed together with the block.
        Board.parent = null;
    }

    public void ReadTime()
    {
        if (Bo_Explode == false)
        {
            return;
        }
        float _v = 0;
        // The starting color is captured once, so the 0.7 s blend to red has a fixed start.
        Color _c = CurrentColor;
        Countdown = DOTween.To(() => _v, x => _v = x, 1, 0.7f)
            .OnUpdate(() => CubeMaterial.SetColor("_EmissionColor", Color.Lerp(_c, Color.red, _v)))
            .OnComplete(() => StartCoroutine(IE_Shine()));
    }

    IEnumerator IE_Shine()
    {
        CubeMaterial.SetColor("_EmissionColor", Color.red * 0.5f);
        yield return new WaitForSeconds(0.1f);
        CubeMaterial.SetColor("_EmissionColor", Color.red);
        yield return new WaitForSeconds(0.1f);
        CubeMaterial.SetColor("_EmissionColor", Color.red * 0.5f);
        yield return new WaitForSeconds(0.1f);
        CubeMaterial.SetColor("_EmissionColor", Color.red);
        yield return new WaitForSeconds(0.1f);
        Recycle();
        if (GameCtrl.Bo_GameStart)
        {
            // Only the block the player stands on kills the player.
            if (GameCtrl.CurrentStep == this)
            {
                GameCtrl.instance.PlayerDie();
            }
        }
    }

    /// <summary>
    /// 过完之后回收
    /// </summary>
    public void Recycle()
    {
        JumpCount++;
        Board.SetParent(transform);
        // An exploding block bursts and is destroyed after 2 s, which leaves the particles time to
        // play. Any other block shrinks away in 0.5 s.
        if (Bo_Explode)
        {
            AudioManager.Play(0, false);
            Explode.Play();
            Cube.gameObject.SetActive(false);
            Destroy(gameObject, 2);
        }
        else
        {
            transform.DOScale(Vector3.zero, 0.5f)
                .SetEase(Ease.InBack)
                .OnComplete(() => Destroy(gameObject));
        }
    }
    /// <summary>
    /// 固定成功后，爆炸过的石头变回来
    /// </summary>
    public void CancelExplode()
    {
        Bo_Explode = false;
        // Stopping Countdown keeps its blink-and-removal callback from starting. The blend then
        // eases from whatever the color is toward StartColor.
        Countdown.Kill();
        float _v = 0;
        DOTween.To(() => _v, x => _v = x, 1, 0.5f)
            .OnUpdate(() => CubeMaterial.SetColor("_EmissionColor", Color.Lerp(CurrentColor, StartColor, _v)));
    }
    void GameRestart()
    {
        Board.SetParent(transform);
        Destroy(gameObject);
    }

    Color CurrentColor { get { return CubeMaterial.GetColor("_EmissionColor"); } }

    private void JumpEvent()
    {
        // Exploding blocks leave through IE_Shine instead.
        if (Bo_Explode)
        {
            return;
        }
        // For example, a block starting at 0 survives one jump and recycles on the next.
        if (JumpCount == 1)
        {
            Recycle();
        }
        else
        {
            JumpCount++;
        }
    }
}
