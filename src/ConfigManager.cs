using UnityEngine;

/// <summary>
/// The game's configs, read from the JSON TextAssets under Resources/Configs by Init.
/// </summary>
public class ConfigManager : SingletonMono<ConfigManager>
{
    public ConfigBoost configBoost = null;
    public ConfigLevelCup configLevelCup = null;
    public ConfigTeam configTeam = null;

    public void Init()
    {
        configBoost = Load<ConfigBoost>("Configs/Boost");
        configLevelCup = Load<ConfigLevelCup>("Configs/LevelCup");
        configTeam = Load<ConfigTeam>("Configs/Team");
    }

    private T Load<T>(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        return JsonUtility.FromJson<T>(asset.text);
    }
}
