/*
 * Runs the title screen. It binds the start, level, sound, shop and add-gold buttons and keeps the
 * gold label in step through Event_GoldChange. It moves the monster to its start position on open
 * and hides it on close. One saved flag drives both music and sound effects. Level, shop and
 * add-gold open their view behind a load mask, then close this one. Start requests the Load game
 * state and closes half a second later. Every close also stops the main coffee animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartView : UIMediator
{
    private Button btnStart;
    private Button btnLevel;
    private Button btnSound;
    private Image picSound;
    private Button btnShop;
    private bool isSound;

    private Text lblGoldValue;
    private Button btnAddGold;

    public override void BindElement()
    {
        base.BindElement();

        btnStart = FindComponent<Button>("btnStartGame");
        btnLevel = FindComponent<Button>("btnLevel");
        btnSound = FindComponent<Button>("btnSound");
        btnShop = FindComponent<Button>("btnShop");
        picSound = FindComponent<Image>("btnSound");

        lblGoldValue = FindComponent<Text>("lblGoldValue");
        btnAddGold = FindComponent<Button>("AddGold");

        // The saved flag defaults to true, so with no saved value sound starts on; SetSoundIcon
        // applies it to the audio manager before any click.
        isSound = PlayerPrefsTools.GetBool("Option_Sound_", true);
        SetSoundIcon();

        SetBtnFunc(btnStart, OnBtnStartClick);
        SetBtnFunc(btnLevel, OnBtnLevelClick);
        SetBtnFunc(btnSound, OnBtnSoundClick);
        SetBtnFunc(btnShop, OnBtnShopClick);

        SetBtnFunc(btnAddGold, OnBtnAddGold);

        // Added in BindElement and removed only in OnDestroy, so the label keeps updating while
        // the view is closed but not destroyed.
        EventDispatcher.Instance.AddListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen()
    {
        base.OnOpen();

        lblGoldValue.text = GameManager.Instance.Gold.ToString();
        MainControl.Instance.ChangeMonsterPos(MainControl.Pos.Start);
    }

    public override void OnClose()
    {
        base.OnClose();

        MainControl.Instance.SetMonsterState(false);
    }

    public override void OnUnRegister()
    {
        base.OnUnRegister();
    }

    private void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("Event_GoldChange", OnGoldChange);
    }

    private void OnGoldChange(object value)
    {
        lblGoldValue.text = GameManager.Instance.Gold.ToString();
    }

    private void OnBtnStartClick()
    {
        CommonTools.PlayButtonSound();

        EventDispatcher.Instance.InvokeTrigger("Event_RefreshGameState", GameState.Load);
        // The close runs through a 0.5 second coroutine on this component rather than straight
        // after the Load request.
        StartCoroutine(YieldClose());
    }

    IEnumerator YieldClose()
    {
        yield return new WaitForSeconds(0.5f);
        ToCloseMenu();
    }

    private void OnBtnSoundClick()
    {
        // The toggled flag is applied, then saved under Option_Sound_, the same key BindElement
        // reads.
        isSound = !isSound;
        SetSoundIcon();
        PlayerPrefsTools.SetData("Option_Sound_", isSound);
    }
    void SetSoundIcon()
    {
        PlaySoundManager.Instance.SetMusic(isSound);
        PlaySoundManager.Instance.SetSound(isSound);
        if (isSound)
        {
            // UI_Icon_SY_01 is the sound-on sprite and UI_Icon_SY_02 the sound-off sprite.
            picSound.sprite = ResourceManager.Load<Sprite>("Texture/" + "UI_Icon_SY_01");
        }
        else
        {
            picSound.sprite = ResourceManager.Load<Sprite>("Texture/" + "UI_Icon_SY_02");
        }
    }

    void OnBtnAddGold()
    {
        CommonTools.PlayButtonSound();
        // Opens the same ShopView as the shop button, by literal name; opening and closing happen
        // inside the load mask callback.
        LoadMask.Load(() =>
        {
            UIManager.Instance.OpenUI("ShopView", "Prefabs/UI/", null, null);
            ToCloseMenu();
        });
    }
    private void OnBtnShopClick()
    {
        CommonTools.PlayButtonSound();
        LoadMask.Load(() =>
        {
            UIManager.Instance.OpenUI(typeof(ShopView).ToString(), "Prefabs/UI/", null, null);
            ToCloseMenu();
        });
    }

    private void OnBtnLevelClick()
    {
        CommonTools.PlayButtonSound();
        LoadMask.Load(() =>
        {
            UIManager.Instance.OpenUI(typeof(LevelView).ToString(), "Prefabs/UI/", null, null);
            ToCloseMenu();
        });
    }

    public override void ToCloseMenu()
    {
        base.ToCloseMenu();
        GameControl.Instance.ShowMainCoffeeAni(false);
    }
}
