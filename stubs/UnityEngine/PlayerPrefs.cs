using System.Collections.Generic;
using System.IO;
using System.Linq;

// Stand-in for the engine's PlayerPrefs: ints that Save writes to a small file, read at the next start.
namespace UnityEngine {
public static class PlayerPrefs {
    public static string path = "playerprefs.txt";
    static Dictionary<string, int> values;

    public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

    public static void SetInt(string key, int value) { Values()[key] = value; }

    public static void Save()
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, int> pair in Values())
            lines.Add(pair.Key + "=" + pair.Value);
        File.WriteAllLines(path, lines);
    }

    // Forgets what was not saved, as a new start of the game does.
    internal static void Reload() { values = null; }

    static Dictionary<string, int> Values()
    {
        if (values == null)
        {
            values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')))
                    values[pair[0]] = int.Parse(pair[1]);
        }
        return values;
    }
}
}
