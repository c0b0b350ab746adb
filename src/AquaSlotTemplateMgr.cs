using UnityEngine;

// The aquarium's data: its fish food and the fish put into it, saved by OnDataSave.
public class AquaSlotTemplateMgr
{
    public int m_FishFood = PlayerPrefs.GetInt("FishFood", 0);
    public int m_nFishCount = PlayerPrefs.GetInt("AquaFishCount", 0);

    public void OnDataSave()
    {
        PlayerPrefs.SetInt("FishFood", m_FishFood);
        PlayerPrefs.SetInt("AquaFishCount", m_nFishCount);
    }
}
