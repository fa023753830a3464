/*
 * Keeps the player data in SaveData.dat under persistentDataPath with BinaryFormatter. Awake loads
 * the file when it exists and installs its parts as the live instances, otherwise the defaults
 * stay; saveAll gathers the live instances and overwrites the file.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SaveAndLoadData : MonoBehaviour
{
    public static SaveAndLoadData InsSaveLoad;

    void Awake()
    {
        InsSaveLoad = this;
        if (File.Exists(getFilePath()))
        {
            using (FileStream stream = File.OpenRead(getFilePath()))
            {
                InsTopObject.Ins = (InsTopObject)new BinaryFormatter().Deserialize(stream);
            }
            applyTopObject();
        }
    }

    public void saveAll()
    {
        InsTopObject.Ins.refreshData();
        // File.Create truncates an existing file, so the old save is replaced whole.
        using (FileStream stream = File.Create(getFilePath()))
        {
            new BinaryFormatter().Serialize(stream, InsTopObject.Ins);
        }
    }

    public void loadCloudData()
    {
        // Installs whatever InsTopObject.Ins holds, then writes it to the local file.
        applyTopObject();
        saveAll();
    }

    /// <summary>Makes the parts of InsTopObject.Ins the live Ins objects.</summary>
    void applyTopObject()
    {
        InsCommon.Ins = InsTopObject.Ins.Common;
        InsNonGameData.Ins = InsTopObject.Ins.NonGameData;
        InsCommonAchievement.Ins = InsTopObject.Ins.CommonAchievement;
    }

    string getFilePath()
    {
        return Path.Combine(Application.persistentDataPath, "SaveData.dat");
    }
}
