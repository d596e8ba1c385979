/*
 * At start, opens a KVF save file in Unity's persistent data folder and serializes it there.
 */
using UnityEngine;

public class AddToIAP : MonoBehaviour
{
    private KVF.KVFFile saveFile;
    private string actPath;
    /// <summary>
    /// Leading slash matters: it is concatenated straight onto persistentDataPath.
    /// </summary>
    private string path = "/saveData.kvf";

    void Start()
    {
        string saveFilePath = Application.persistentDataPath + path;
        actPath = saveFilePath;
        saveFile = new KVF.KVFFile(saveFilePath);
        saveFile.Serialize(saveFilePath, true);
    }
}
