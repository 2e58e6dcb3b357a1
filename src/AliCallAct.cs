/*
 * Declares two native iOS entry points, but the public Init and ShowBanner wrappers have empty
 * bodies.
 */
using System.Runtime.InteropServices;
public class AliCallAct
{
    
    [DllImport("__Internal")]
    private static extern void InitAlimamaiOS(string aliKey);
    
    [DllImport("__Internal")]
    private static extern void ShowAliBanner(bool bo);
    
    public static void Init(string key)
    {
    }
    
    public static void ShowBanner(bool bo)
    {
    }
    
}
