// The start: Unity's part for the Fishing scene. It makes the scene's object with its FightingUI, hands each
// tap name read from standard input, one a line, to OnUIEventResult with the object of that name, and lets
// time pass after each tap so that delayed calls (Invoke) run.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        FightingUI pFightingUI = new GameObject("UI Root").AddComponent<FightingUI>();
        string szTap;
        while ((szTap = Console.ReadLine()) != null)
        {
            szTap = szTap.Trim();
            if (szTap.Length == 0)
                continue;
            Console.WriteLine("> " + szTap);
            pFightingUI.OnUIEventResult(GameObject.Find(szTap));
            Time.Pass(0.5f);
        }
    }
}
