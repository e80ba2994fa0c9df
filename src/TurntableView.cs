/*
 * Runs a six-slot prize wheel. On open it fills the slots from the turntable data module, resets
 * the wheel and enables only the start button. StartLottery picks an entry with chance
 * proportional to its power and spins the wheel to it. When the spin ends it grants gold for type
 * 3 entries and switches to the video button. A rewarded ad callback allows another spin.
 * isCanTurntable and RefreshMenu decide whether the start or the video button works and whether
 * the close button shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LocalModels.Bean;
using UnityEngine;
using UnityEngine.UI;

public class TurntableView : UIMediator
{
    private GameObject groupRotate;
    private GameObject objSelect;
    public GameObject groupTurntable;
    private Transform rotateTarget;

    private Button BtnStart;
    private Button BtnClose;
    private Button BtnVideo;

    /// <summary>
    /// Bound in order to RewardItem1 to RewardItem6, so slot index equals data index and matches
    /// the 60 degree step in StartLottery.
    /// </summary>
    private TurntableRewardItem[] turntableRewards = new TurntableRewardItem[6];
    /// <summary>
    /// Index of the last drawn entry; InitView resets it to 0 and the rotation callback reads it.
    /// </summary>
    public int mIndex = 0;

    private Text lblGoldValue;
    private bool isCanTurntable;

    public override void BindElement()
    {
        base.BindElement();
        for (int i = 0, max = turntableRewards.Length; i < max; i++)
        {
            turntableRewards[i] = FindComponent<TurntableRewardItem>("RewardItem" + (i + 1));
        }
        rotateTarget = FindComponent<Transform>("GroupRotate");
        BtnStart = FindComponent<Button>("BtnStart");
        BtnClose = FindComponent<Button>("BtnClose");
        BtnVideo = FindComponent<Button>("BtnVideo");
        SetBtnFunc(BtnStart, StartLottery);
        SetBtnFunc(BtnClose, () =>
        {
            LoadMask.Load(() =>
            {
                ToCloseMenu();
            });
        });
        SetBtnFunc(BtnVideo, OnClickBtnVideo);
        lblGoldValue = FindComponent<Text>("lblGoldValue");
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // These listeners live from register to unregister, not only while the view is open.
        EventDispatcher.Instance.AddListenerTrigger("OnViewVideo", OnViewVideoCallBack);
        EventDispatcher.Instance.AddListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    public override void OnUnRegister()
    {
        base.OnUnRegister();
        EventDispatcher.Instance.RemoveListenerTrigger("OnViewVideo", OnViewVideoCallBack);
        EventDispatcher.Instance.RemoveListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    public override void OnOpen()
    {
        base.OnOpen();
        InitView();

        isCanTurntable = true;
        OnGoldChange(null);

        // Each open starts in spin mode: the video button is hidden and the start button is back
        // at full scale.
        BtnVideo.gameObject.SetActive(false);
        BtnStart.transform.localScale = Vector3.one;

        RefreshMenu(true);
    }

    void OnGoldChange(object obj)
    {
        lblGoldValue.text = GameManager.Instance.Gold.ToString();
    }

    void RefreshMenu(bool stateTurntable)
    {
        BtnVideo.enabled = !stateTurntable;
        BtnStart.enabled = stateTurntable;

        // Coroutines cannot start on an inactive object, so the close-button update is skipped
        // when the view is inactive.
        if (this.gameObject.activeSelf)
        {
            if (stateTurntable)
            {
                // In spin mode the close button is hidden at once. After a spin it appears 2 s
                // later unless a reward has re-enabled spinning, because SetSkipState checks
                // isCanTurntable after the wait.
                StartCoroutine(SetSkipState(false, 0f));
            }
            else
            {
                StartCoroutine(SetSkipState(true, 2f));

            }
        }
    }

    void OnViewVideoCallBack(object call)
    {
        VideoCallBack state = (VideoCallBack)call;
        // Only Reward restores a spin; other ad outcomes leave the video button showing.
        if (state == VideoCallBack.Reward)
        {
            FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_TurnTableSucceedCount, true);
            DoReward();
        }
    }

    void DoReward()
    {
        isCanTurntable = true;
        RefreshMenu(true);
        BtnVideo.gameObject.SetActive(false);
        BtnStart.GetComponent<TweenScale>().enabled = true;
        BtnStart.GetComponent<TweenScale>().PlayReverse();
    }

    void StartLottery()
    {
        IList<Turntable_Award> datas = DataModuleManager.Instance.GetDataModule<TurntableDataModule>().GetAllItems();

        int sum = datas.Sum(it => it.power);
        // Weighted draw: roll lies in [0, sum) and the first entry whose running power total
        // exceeds it wins. E.g. powers 10, 30, 60 give sum 100; roll 25 passes 10 and stops at 40,
        // choosing index 1.
        int roll = UnityEngine.Random.Range(0, sum);
        int _tempSum = 0;
        for (int i = 0; i < datas.Count; i++)
        {
            _tempSum += datas[i].power;
            if (roll < _tempSum)
            {
                mIndex = i;
                break;
            }
        }

        // Each slot spans 60 degrees and 3600 adds ten full turns; index 1 gives 360 - 60 + 3600 =
        // 3900, passed negated as the rotation target.
        float eulerAngleZ = 360 - mIndex * 60 + 3600;
        BtnStart.GetComponent<TweenScale>().enabled = true;
        BtnStart.GetComponent<TweenScale>().PlayForward();
        RotationMode.AddRotationMode(rotateTarget, -eulerAngleZ, () =>
        {
            isCanTurntable = false;
            RefreshMenu(false);

            BtnVideo.gameObject.SetActive(true);
            BtnVideo.GetComponent<TweenScale>().enabled = true;
            BtnVideo.GetComponent<TweenScale>().ResetToBeginning();

            // Only type 3 entries add their num as gold, but every type shows the "+ num" popup.
            if (datas[mIndex].Type == 3)
            {
                GameManager.Instance.DoConsume(ItemType.Gold, datas[mIndex].num, false);
            }
            GetGoldTween.Play("+ " + datas[mIndex].num.ToString());
        });
    }

    /// <summary>
    /// state is used only when spinning is disabled; while a spin is allowed the close button stays
    /// hidden.
    /// </summary>
    IEnumerator SetSkipState(bool state, float time)
    {
        yield return new WaitForSeconds(time);
        if (isCanTurntable)
        {
            BtnClose.gameObject.SetActive(false);
        }
        else
        {
            BtnClose.gameObject.SetActive(state);
        }
    }

    void OnClickBtnVideo()
    {
        FlurryTools.m_instance.FlurryLogEvent(BuryingPointList.Video_TurnTableCount, true);
        if (SDKManager.Instance.IsRewardAdReady(true))
        {
            SDKManager.Instance.ShowRewardAd();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tips_NoneVideo);
        }
    }

    void InitView()
    {
        mIndex = 0;
        rotateTarget.localEulerAngles = Vector3.zero;

        IList<Turntable_Award> datas = DataModuleManager.Instance.GetDataModule<TurntableDataModule>().GetAllItems();
        for (int i = 0; i < datas.Count; i++)
        {
            if (i >= turntableRewards.Length) break;
            Turntable_Award data = datas[i];
            turntableRewards[i].icon.sprite = ResourceManager.Load<Sprite>("Texture/" + data.Icon);
            turntableRewards[i].icon.color = Color.white;
            turntableRewards[i].text.text = data.num.ToString();
            // Type 1 entries tint the icon with the hex colour in their Icon field; the other
            // types keep white.
            switch (data.Type)
            {
                case 0:
                    break;
                case 1:
                    turntableRewards[i].icon.color = CommonTools.HexToColor(data.Icon);
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
        }
    }
}
