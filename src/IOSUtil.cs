/*
 * Bridges C# to native functions linked into the iOS app binary. Each extern declared with
 * DllImport("__Internal") binds to a native symbol, and the public static methods forward their
 * arguments unchanged and return the native result. The externs cover analytics events, in-app
 * purchase calls, and device helpers for image compression, version name, user id copying, system
 * run time and local notifications. Several purchase externs are public and are called directly,
 * as MSDKMessage does, while the private ones are reachable only through their wrappers.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IOSUtil : MonoBehaviour
{
    #region flurry 相关接口
    
    /// <summary>
    /// On an iOS device "__Internal" resolves against the app's own binary; in the editor or on
    /// other platforms no such native symbol exists and the call throws at run time.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void InitFlurry();
    //表格形式传输
    [DllImport("__Internal")]
    public static extern  void SendFlurryParam(string name,string param);
    //普通发送
    [DllImport("__Internal")]
    public static extern  void SendFlurry(string name);

    public static void InitFlurry_C()
    {
        InitFlurry();
    }
    
    public static void SendFlurryEvent(string name,string param)
    {
          SendFlurryParam(name,param); 
    }
    public static void SendFlurryEvent(string name)
    {       
          SendFlurry(name);
    }

    #endregion
    
    #region macubirdSDK OC方法

    /// <summary>
    /// EntryPoint pins the native symbol name, so the C# method may be renamed but this string must
    /// match the native export exactly, including case.
    /// </summary>
    [DllImport("__Internal",EntryPoint = "InitIAPManager")]
    public static extern  void InitIAPManager();

    [DllImport("__Internal", EntryPoint = "IsProductAvailable")]
    public static extern bool IsProductAvailable();

    [DllImport("__Internal",EntryPoint = "RequstProductInfo")]
    public static extern  void RequstProductInfo(string s);
    
    [DllImport("__Internal", EntryPoint = "BuyProduct")]
    public static extern void BuyProduct(string s);

    [DllImport("__Internal", EntryPoint = "restorePurchasesReal")]
    public static extern void restorePurchasesReal();

    [DllImport("__Internal", EntryPoint = "__iosShareSDKDecodeBitmap")]
    private static extern void __iosShareSDKDecodeBitmap(string path, string newpath);

    /// <summary>
    /// The marshaller turns the returned C string into a managed string and frees the native
    /// buffer, so the native side must return heap memory it no longer owns.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "__iosGetVersionName")]
    private static extern string __iosGetVersionName();

    [DllImport("__Internal", EntryPoint = "__iosCopyUserId")]
    private static extern void __iosCopyUserId(string uid);

    [DllImport("__Internal", EntryPoint = "__iosSystemRunTime")]
    private static extern long __iosSystemRunTime();

    [DllImport("__Internal", EntryPoint = "__localPush")]
    private static extern void __localPush(int localSeconds, string localText, string _name, string _key);

    [DllImport("__Internal", EntryPoint = "__cleanPush")]
    private static extern void __cleanPush(string cleanName, string cleanKey);

    #endregion
    
    #region 公共方法

    public static void RestoreBuy()
    {
        restorePurchasesReal();
    }

    public static void CompressionBitmap(string path, string newpath)
    {
        __iosShareSDKDecodeBitmap(path, newpath);
    }

    public static string GetVersionName()
    {
        return __iosGetVersionName();
    }

    public static void IOSCopyUserId(string uid)
    {
        __iosCopyUserId(uid);
    }

    #region macubirdSDK OC方法

    public static long IOSSystemRunTime()
    {
        return __iosSystemRunTime();
    }

    public static void IOSLocalPush(int localSeconds, string localText, string name, string key)
    {
        __localPush(localSeconds, localText, name, key);
    }

    public static void IOSCleanPush(string name, string key)
    {
        __cleanPush(name, key);
    }

    #endregion

    #endregion
}
