/*
 * Fills one row of an honor ranking list from a zero-based rank and either a guild or a player
 * record. Both refresh methods first call ShowRank, which resets the label colors and picks either
 * a top-three badge or a numbered row with an alternating background. They then write the name, a
 * second column and the honor value, or placeholder text when the record is null. Start hooks the
 * button's click to a handler whose body is empty.
 */
using UnityEngine;

public class HonorRankInfoItem : BaseMonoBehaviour
{
    [SerializeField]
    private UISprite m_firstSprite;
    [SerializeField]
    private UISprite m_firstBack;
    [SerializeField]
    private UISprite m_normalBack;
    [SerializeField]
    private UILabel m_rankLabel;
    [SerializeField]
    private UILabel m_nameLabel;
    [SerializeField]
    private UILabel m_newTitleLab;
    [SerializeField]
    private UILabel m_jobLabel;
    [SerializeField]
    private UILabel m_valueLabel;
    [SerializeField]
    private UISprite m_forwardSprite;
    [SerializeField]
    private UIButton m_uiButton;
    private void Start()
    {
        EventDelegate.Add(m_uiButton.onClick, new EventDelegate.Callback(onClick));
    }


    private void onClick()
    {

    }

    /// <summary>
    /// The rank is zero-based: 0, 1 and 2 get badges, and higher ranks show rank + 1 as text.
    /// </summary>
    public void F_RefreshGuildHonorRankInfo(int rank, MU.Data.Net.GuildHonorRankInfo rankInfo)
    {
        // ShowRank runs before the text is written, so its colors apply whether or not rankInfo is
        // null.
        ShowRank(rank);
        if (rankInfo != null)
        {
            m_nameLabel.text = FormatName(rankInfo.guildName);
            m_jobLabel.text = FormatName(rankInfo.presidentName);
            m_valueLabel.text = rankInfo.honor.ToString();
        }
        else
        {
            m_nameLabel.text = Localization.Get("design_guildhonor_rank15");
            // With no record, the name column shows a localized string and the other two columns
            // show "--".
            m_jobLabel.text = m_valueLabel.text = "--";
        }
    }

    /// <summary>
    /// Returns the text after the first '.', so "12.Alpha" gives "Alpha". With no dot, IndexOf
    /// returns -1 and the whole string comes back. A null str throws.
    /// </summary>
    string FormatName(string str)
    {
        return str.Substring(str.IndexOf('.') + 1);
    }

    public void F_RefreshPlayerHonorRankInfo(int rank, MU.Data.Net.PlayerHonorRankInfo rankInfo)
    {
        ShowRank(rank);
        if (rankInfo != null)
        {
            m_nameLabel.text = FormatName(rankInfo.name);
            // The player row shows a job description in this column, where the guild row shows the
            // president's name.
            m_jobLabel.text = MU.Common.UtilJob.F_GetJosDec(rankInfo.job);
            m_valueLabel.text = rankInfo.honor.ToString();
        }
        else
        {
            m_nameLabel.text = Localization.Get("design_guildhonor_rank15");
            m_jobLabel.text = m_valueLabel.text = "--";
        }
    }

    void ShowRank(int rank)
    {

        // Clears the rank text and restores the base color on every label, so nothing from an
        // earlier call carries over. The white set here is replaced at once by the gold tone
        // below.
        m_rankLabel.text = string.Empty;
        m_nameLabel.color = Color.white;
        m_jobLabel.color = Color.white;
        m_valueLabel.color = Color.white;

        m_rankLabel.color = new Color32(217, 197, 145, 255);
        m_nameLabel.color = new Color32(217, 197, 145, 255);
        m_jobLabel.color = new Color32(217, 197, 145, 255);
        m_valueLabel.color = new Color32(217, 197, 145, 255);
        m_forwardSprite.gameObject.SetActive(false);


        // Ranks 0, 1 and 2 hide the normal background, show a badge and back sprite, and tint
        // three labels. In those cases the rank label stays empty.
        switch (rank)
        {
            case 0:
                m_firstSprite.gameObject.SetActive(true);
                m_firstBack.gameObject.SetActive(true);
                m_normalBack.gameObject.SetActive(false);

                m_firstSprite.spriteName = "tongyong_0299";
                m_firstBack.spriteName = "paihangbang_0004";

                m_nameLabel.color = new Color32(227, 149, 0, 255);
                m_jobLabel.color = new Color32(227, 149, 0, 255);
                m_valueLabel.color = new Color32(227, 149, 0, 255);
                break;
            case 1:
                m_firstSprite.gameObject.SetActive(true);
                m_firstBack.gameObject.SetActive(true);
                m_normalBack.gameObject.SetActive(false);
                m_firstSprite.spriteName = "tongyong_0300";
                m_firstBack.spriteName = "paihangbang_0005";
                m_nameLabel.color = new Color32(0, 147, 225, 255);
                m_jobLabel.color = new Color32(0, 147, 225, 255);
                m_valueLabel.color = new Color32(0, 147, 225, 255);
                break;
            case 2:
                m_firstSprite.gameObject.SetActive(true);
                m_firstBack.gameObject.SetActive(true);
                m_normalBack.gameObject.SetActive(false);
                m_firstSprite.spriteName = "tongyong_0301";
                m_firstBack.spriteName = "paihangbang_0006";
                m_nameLabel.color = new Color32(40, 201, 0, 255);
                m_jobLabel.color = new Color32(40, 201, 0, 255);
                m_valueLabel.color = new Color32(40, 201, 0, 255);
                break;
            default:
                m_firstSprite.gameObject.SetActive(false);
                // For example, rank 3 is shown as "4".
                m_rankLabel.text = (rank + 1) + string.Empty;
                m_firstBack.gameObject.SetActive(false);
                m_normalBack.gameObject.SetActive(true);
                // Even ranks use one sprite and odd ranks the other, so rank 3 gets tongyong_0062
                // and rank 4 gets tongyong_0061.
                m_normalBack.spriteName = rank % 2 == 0 ? "tongyong_0061" : "tongyong_0062";
                break;
        }
    }
}
