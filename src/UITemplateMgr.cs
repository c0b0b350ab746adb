/*
 * Reads the JSON text asset UI once, in the constructor, into a table keyed by ID, where a
 * repeated ID throws; GetTemplate indexes it by ID, then by language.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

// The UI texts of Resources/UI.json.
public class UITemplateMgr
{
    private readonly Dictionary<ushort, UITemplate> m_Templates = new Dictionary<ushort, UITemplate>();

    public UITemplateMgr()
    {
        foreach (UITemplate pTemplate in JsonMapper.ToObject<UITemplate[]>(Resources.Load<TextAsset>("UI").text))
            m_Templates.Add(pTemplate.m_wID, pTemplate);
    }

    public string GetTemplate(ushort wID, ushort wLanguage)
    {
        return m_Templates[wID].m_szDesc[wLanguage];
    }
}
