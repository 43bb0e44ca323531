/*
 * Wraps an on-screen message built from the "_UIMessage" resource: a TextMesh with a
 * "UIBackground" child that is sized to fit the text. OnSceneLoad must run first, because it
 * creates the object that every other method uses. SetParent then attaches it, and
 * OnDisplayUiMessage and OnHideUiMessage show or hide the text and background together.
 */
using UnityEngine;

public class ZUIMessage
{
    private GameObject m_TextObj;
    private TextMesh m_Text;
    private MeshRenderer m_Background;
    private MeshRenderer m_TextRenderer;

    public ZUIMessage()
    {
    }
    public void SetParent(GameObject parent)
    {
        m_TextObj.transform.parent = parent.transform;
        m_TextObj.transform.localPosition = new Vector3(0.0f, -3.75f, 2.0f);
    }
    public void OnSceneLoad()
    {
        m_TextObj = (GameObject)GameObject.Instantiate(Resources.Load("_UIMessage"));
        m_Text = m_TextObj.GetComponent<TextMesh>();
        m_Text.text = "Default";

        // The message starts hidden, and OnDisplayUiMessage is what shows it.
        m_TextObj.renderer.enabled = false;
        m_TextRenderer = m_TextObj.GetComponent< MeshRenderer >();
        for (int i = 0; i < m_TextObj.transform.childCount; ++i)
        {
            if (m_TextObj.transform.GetChild(i).name == "UIBackground")
            {
                m_Background = m_TextObj.transform.GetChild(i).GetComponent< MeshRenderer >();
            }
        }
    }

    public void OnDisplayUiMessage(string message)
    {
        m_Text.text = message;
        m_TextObj.renderer.enabled = true;
        m_Background.renderer.enabled = true;
        ScaleBackground();
    }


    public void SetFontColor(Color color)
    {
        foreach (Material m in m_TextObj.renderer.materials)
        {
	    if (m.HasProperty("_Color"))
	    {
		m.SetColor("_Color", color);
	    }
        }
    }
    public void ScaleBackground()
    {
        m_Background.gameObject.transform.localScale = Vector3.one;

        // The scale is reset to 1 first so the bounds give the unscaled size. Example: text 4 wide
        // on a background 2.1 wide gives 4 / 2.0 = 2, and adding 0.1 makes an X scale of 2.1.
        float x = (m_TextRenderer.bounds.size.x / (m_Background.bounds.size.x - 0.1f));
        float z = (m_TextRenderer.bounds.size.z / (m_Background.bounds.size.z));

        m_Background.gameObject.transform.localScale = new Vector3(x + 0.1f, 1, z + 0.1f);
    }

    public void OnHideUiMessage()
    {
        m_Background.renderer.enabled = false;
        m_TextObj.renderer.enabled = false;
    }
}
