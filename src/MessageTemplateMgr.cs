/*
 * Reads Message.json from Resources once, when the manager is built, into a dictionary keyed by
 * id. Both GetTemplate overloads index the dictionary directly, so an unknown id throws
 * KeyNotFoundException, and a duplicate id in the file makes Add throw.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

// The messages of Resources/Message.json.
public class MessageTemplateMgr
{
    private readonly Dictionary<ushort, MessageTemplate> m_Templates = new Dictionary<ushort, MessageTemplate>();

    public MessageTemplateMgr()
    {
        foreach (MessageTemplate pTemplate in JsonMapper.ToObject<MessageTemplate[]>(Resources.Load<TextAsset>("Message").text))
            m_Templates.Add(pTemplate.m_wID, pTemplate);
    }

    public MessageTemplate GetTemplate(ushort wID)
    {
        return m_Templates[wID];
    }

    public string GetTemplate(int nID, ushort wLanguage)
    {
        return m_Templates[(ushort)nID].m_szDesc[wLanguage];
    }
}
