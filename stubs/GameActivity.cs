// Stand-in for the game's Android activity with its ad SDK (UnityPlayer's currentActivity): no ads are
// shown. Each call that TtadManager makes is kept in calls and printed as one line; makeToast prints its
// text. After VRewardVideo the finished video is reported as the plug-in does: TestBackCall is sent,
// on the next frame, to the object named in Init_VRewardVideo; without that Init no report comes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameActivity : AndroidJavaObject
{
    public static GameActivity current = new GameActivity();
    public readonly List<string> calls = new List<string>();
    string rewardObject;

    public override void Call(string methodName, params object[] args)
    {
        var line = string.Join(" ", args.Prepend(methodName));
        calls.Add(line);
        Console.WriteLine(methodName == "makeToast" ? "[toast] " + args[0] : "[ad] " + line);
        if (methodName == "Init_VRewardVideo") rewardObject = (string)args[0];
        if (methodName == "VRewardVideo" && rewardObject != null) Engine.SendMessage(rewardObject, "TestBackCall");
    }
}
