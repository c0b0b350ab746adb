/*
 * Reads Quest.json from Resources into a dictionary keyed by ID when the manager is built.
 * GetTemplate indexes it directly, so an unknown ID throws KeyNotFoundException, and a repeated ID
 * throws while loading.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

// The quests of Resources/Quest.json.
public class QuestTemplateMgr
{
    private readonly Dictionary<int, QuestTemplate> m_Templates = new Dictionary<int, QuestTemplate>();

    public QuestTemplateMgr()
    {
        foreach (QuestTemplate pTemplate in JsonMapper.ToObject<QuestTemplate[]>(Resources.Load<TextAsset>("Quest").text))
            m_Templates.Add(pTemplate.ID, pTemplate);
    }

    public QuestTemplate GetTemplate(int nID)
    {
        return m_Templates[nID];
    }
}
