using MU.Data.Config;
using MU.Tool;
using UnityEngine;
public class TipPetSkillItem : MonoBehaviour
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
        get
        {
            // The same height rule as the horse skill row: 118 plus any description height over
            // 70.
            return 118 + Mathf.Max( 0, m_descLabel.height - 70 );
        }
    }
    #endregion
    #region MSGIN
    /// <summary>
    /// 宠物 技能 信息
    /// </summary>
    /// <param name="pInfo"></param>
    public void F_MsgIn( CMagicbookSkill pInfo )
    {
        if ( pInfo != null )
        {
            // 背景
            if ( pInfo.q_is_precious > 0 )
            {
                m_back.spriteName = "tongyong_0356";
            }
            else
            {
                m_back.spriteName = "tongyong_0182";
            }
            // 图标
            string vIconId = pInfo.icon_id;
            string vResPath = PathHelper.GetInstance().F_GetResPath( MU.Define.EM_ResPathStyle.SkillIcon, vIconId );
            AtlasHelper.GetInstance().F_ChangeImageAtlas( m_skillIcon, vResPath );

            // 描述
            m_descLabel.text = pInfo.tips.Replace( "\\n", "\n" );

            // 名字
            m_skillNameLabel.text = pInfo.skillname;
        }
    }
    #endregion
}
