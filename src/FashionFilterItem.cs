/*
 * Keeps an integer id alongside a label, and F_ChangeText sets both together; Text reads the
 * label's current string back.
 */
using UnityEngine;

public class FashionFilterItem : MonoBehaviour
{

    [SerializeField]
    UILabel m_text;

    int id;

    public FashionFilterItem()
    {
    }

    public string Text { get { return m_text.text; } }
    public int Id { get { return id; } }

    public void F_ChangeText(int id ,string value)
    {
        this.id = id;
        this.m_text.text = value;
    }
}
