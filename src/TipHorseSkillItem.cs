using MU.Data.Config;
using MU.Tool;
using UnityEngine;
public class TipHorseSkillItem : MonoBehaviour
{
    #region SERIALIZE
    /// <summary>
    /// tips 背景
    /// </summary>
    [SerializeField]
    UISprite m_back;
    /// <summary>
    /// 技能 图标
    /// </summary>
    [SerializeField]
    UISprite m_skillIcon;
    /// <summary>
    /// 技能 说明
    /// </summary>
    [SerializeField]
    UILabel m_descLabel;
    /// <summary>
    /// 技能 名 
    /// </summary>
    [SerializeField]
    UILabel m_skillNameLabel;

    /// <summary>
    /// 总高度
    /// </summary>
    public int V_Height
    {
        // 118 covers the fixed part of the row, and only description height beyond 70 adds to it.
        // A description 100 high gives 148.
        get
        {
            return 118 + Mathf.Max( 0, m_descLabel.height - 70 );
        }
    }
    #endregion
    #region MSGIN
    /// <summary>
    /// 坐骑 技能 信息
    /// </summary>
    /// <param name="pInfo"></param>
    public void F_MsgIn( CHorseSkill pInfo )
    {
        // Null info leaves the row showing whatever it held before.
        if ( pInfo != null )
        {
            // 图标
            string vIconId = pInfo.q_icon_id;
            string vResPath = PathHelper.GetInstance().F_GetResPath( MU.Define.EM_ResPathStyle.SkillIcon, vIconId );
            AtlasHelper.GetInstance().F_ChangeImageAtlas( m_skillIcon, vResPath );

            // 描述
            m_descLabel.text = pInfo.q_desc.Replace( "\\n", "\n" );

            // 名字
            m_skillNameLabel.text = pInfo.q_name;
        }
    }
    #endregion
}
