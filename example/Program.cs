using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does Unity's part: loads the main menu, runs its frames and hands on the player's commands,
// one a line: click NAME, key NAME, wait SECONDS, show NAME, load, reward OBJECT CLASS METHOD [PARAM].
// Its arguments are the channel SDK's answers: channel, privacy policy URL, age notice text.
AndroidJavaObject.channel = args.ElementAtOrDefault(0);
AndroidJavaObject.privacyUrl = args.ElementAtOrDefault(1);
AndroidJavaObject.ageText = args.ElementAtOrDefault(2);
MainMenuScene.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.Length > 0 ? words[0] : "")
    {
        case "click":
            GameObject.Find(words[1])?.GetComponent<Button>().onClick.Invoke();
            break;
        case "key":
            Host.Press(Enum.Parse<KeyCode>(words[1]));
            break;
        case "wait":
            for (double i = Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 30); i > 0; i--)
                Host.Frame(1f / 30);
            break;
        case "show":
            GameObject go = Host.Named(words[1]);
            Console.WriteLine(go.name + (go.activeSelf ? " on " : " off ") + go.transform.eulerAngles);
            break;
        case "load":
            MainMenuScene.Load();
            break;
        case "reward":
            AdMander.Instance.ShowReward(words[3], words[2], Host.Named(words[1]), words.ElementAtOrDefault(4));
            break;
    }
}
