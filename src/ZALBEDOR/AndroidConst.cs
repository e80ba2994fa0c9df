/*
 * Holds the Android Bundle class name as a mutable static string.
 */
namespace ZALBEDOR
{
    public class AndroidConst //android类型id统一使用p开头
    {
        public static string package_bundle = "android.os.Bundle";
    }
}
