/*
 * Shared game-wide definitions: enums for object kinds, game and quest states, item kinds,
 * ad-video outcomes and tween rules, a callback type for finished resource loads, and interfaces
 * for 2D collision and trigger callbacks. Nothing here holds state or runs logic, so what matters
 * to other code is each enum's numeric values and each interface's method signature.
 */
using System;
using UnityEngine;

/// <summary>
/// Values are explicit and run without gaps from 0 to 38, so renumbering a member changes what any
/// stored or cast integer refers to; None is 0 and is therefore the default of an unset field.
/// </summary>
public enum ObjName
{
    None = 0,
    Player = 1,                 //玩家角色
    Enemy = 2,                  //敌人角色
    Ground_1 = 3,
    BloodSplatEffect = 4,
    Blood7_3 = 5,
    ZiDan_Effect = 6,
    ZiDan_Effect_shouqiang = 7,
    QiangFire = 8,
    Blood_Splash_Sphere = 9,
    Blood_Myst_Cone = 10,
    Blood_Splash_Cone = 11,
    Blood_Explosion = 12,
    Eff_DeleteAllEnemy = 13,
    Eff_Jiatelinbeaten  = 14,
    Eff_Jiatelinbeaten1 = 15,
    Eff_Jiatelinbeaten2 = 16,
    Eff_Jiatelinbeaten3 = 17,
    Eff_Jiatelinbeaten4 = 18,
    Eff_Jiatelinbeaten5 = 19,
    Eff_energy_trail    = 20,
    Eff_shoot_null      = 21,
    Eff_Gift_Card       = 22,
    Box                 = 23,
    Box1                = 24,
    Box_topBox          = 25,
    Eff_CollectAmmo     = 26,
    PistolFire          = 27,
    House               = 28,
    UI_Gold             = 29,
    UI_Sliver           = 30,
    Blood_Splash05_Test = 31,
    Enemy1              = 32,
    Enemy2              = 33,
    Enemy3              = 34,
    Enemy4              = 35,
    Enemy5              = 36,
    Supply_Box         = 37,
    Supply_JiaTeLin            = 38,
}

public enum GameState
{
    Unload = 0,  //未加载
    Load = 1, //加载中
    Start = 2,  //开始游戏
    Flowing = 3,  //正在游戏
    End = 4,  //结束游戏
    WinLVL = 5,  //等级胜利,通关
    Pause = 6,  //暂停游戏
    LockOperate = 7,   //锁定操作
}

/// <summary>
/// Turntable is 4 and no member is 3, so casting 3 to this type gives a value that names no member.
/// </summary>
public enum ItemTempType
{
    Flower   = 0
    ,Water  = 1
    ,Pen    = 2
    ,Turntable = 4//转盘道具
}

public enum ItemType
{
	Diamon = 0,
	Gold = 1,
}

public enum QuestType
{
	NEW = 0,
	MAIN = 1,
	SUB = 2
}

public enum VersionType
{
    DEBUG,
    RELEASE
}

public enum QuestStatus
{
	START = 0,
	FINISH = 1,
	FAILURE = 2
}

public enum Gender
{
    MALE = 0,
    FEMALE = 1,
    OTHER = 2
}

namespace AnimationOrTween
{
/**
 * This enum type sets rules for which Player animation type can work.
 */

[DoNotObfuscateNGUI]
public enum Trigger
{
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
    OnDoubleClick,
    OnSelect,
    OnSelectTrue,
    OnSelectFalse
}

/**
 * This enum type sets rules for which Enable condition of Player animation type can work.
 */
[DoNotObfuscateNGUI]
public enum EnableCondition
{
	DoNothing,
	EnableThenPlay,
    IgnoreDisabledState
}

[DoNotObfuscateNGUI]
public enum DisableCondition
{
	/// <summary>
	/// These values share signs with Direction: both reverse cases are -1, and both forward cases
	/// are 1.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

[DoNotObfuscateNGUI]
public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}

public enum RSEventType
{
	eUIEvent,
	eTriggerEvent,
}

/// <summary>
/// 资源加载完毕回调
/// </summary>
public delegate void ResourcesFinished(string path, UnityEngine.Object obj);

public enum VideoCallBack
{
    Start,
    End,
    Fail,
    Reward,
    Close
}

/// <summary>
/// 碰撞接口
/// </summary>
public interface ICollisionEnter2D
{
    /// <summary>
    /// The signature matches Unity's own 2D collision message, so a MonoBehaviour implementing it
    /// has the same method called by the engine.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other);
}
public interface ICollisionExit2D
{
    void OnCollisionExit2D(Collision2D other);
}



/// <summary>
/// 触发器接口
/// </summary>
public interface ITriggerEnter2D
{
    void OnTriggerEnter2D(Collider2D other);
}

public interface ITriggerExit2D
{
    void OnTriggerExit2D(Collider2D other);
}
