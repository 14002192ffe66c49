/*
 * Packs individually loaded icon textures into shared runtime atlas textures, and points UI
 * sprites either at these dynamic atlases or at prebuilt common, skill and rune atlases.
 * AtlasHelper is a lazy singleton, and F_CreatUseAtlasList must run first to create the root
 * object and the first IconAtlas. F_SetIcon then finds or creates an IconNode by name and queues
 * the target IconSprite on it. The node loads its texture once through AssetManager, and
 * F_InsertIconNode places it first-fit in the grid of the first IconAtlas with room, or in a new
 * one. Each IconSprite adds one reference to its node and releases it when destroyed or reused,
 * and nodes at zero are the ones RecoverNode and F_RemoveCoverNode may free. F_ChangeImageAtlas is
 * a separate path that picks a prebuilt atlas from substrings of the image path and from the
 * sprite-name indexes filled by F_AddCommonAtlas and F_AddSkillAtlas.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Core.Asset;
using MU.Scence.Battle;
using System;

namespace MU.Tool
{
    /// <summary>
    /// 图集帮助类
    /// </summary>
    public class AtlasHelper
    {
        /// <summary>
        /// Every IconAtlas.F_Create reads this object's transform as its parent, so
        /// F_CreatUseAtlasList must have created it before any atlas is made.
        /// </summary>
        private GameObject m_AtlasRoot = null;//全局图集挂节点
        /// <summary>
        /// Keyed by the generated atlas name; F_InsertIconNode tries the atlases in this
        /// dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, IconAtlas> m_AtlasList = new Dictionary<string, IconAtlas>();//全局图集
        /// <summary>
        /// Registered in F_SetIcon before loading starts, so all callers using the same icon name
        /// share one node and one load.
        /// </summary>
        private Dictionary<string, IconNode> m_NodeList = new Dictionary<string, IconNode>();//所有图标节点
        public UIAtlas V_RuneAtlas = null; //个性化图集

        /// <summary>
        /// Matched as case-sensitive substrings by checkCommonSprite, so a path containing "Skill"
        /// passes while one containing only "skill" does not.
        /// </summary>
        private string[] containString = { "Bag", "buff", "dropItem", "Skill", "Rune" };//目前最全的几张图集
        private int m_AtlasIndex = 1;
        public int V_DepartNum = 20300;//引用计数，当引用计数小于此阈值时，引用为0的图集全部释放

        /// <summary>
        /// 创建新的图集ID
        /// </summary>
        private string m_CreateAtlasName
        {
            get
            {
                // Each read advances the counter: the first read gives "IconAtlas_32_1" and the
                // next "IconAtlas_32_2", so the name must be read exactly once per atlas.
                return string.Format("IconAtlas_32_{0}", m_AtlasIndex++);
            }
        }
 
        private int m_DefaultTexSize = 1024;//图集贴图大小
        /// <summary>
        /// With the defaults, each atlas grid is 1024 / 8 = 128 cells on each side.
        /// </summary>
        private int m_DefaultGridSize = 8;//图集贴图每块格子大小

        /// <summary>
        /// Sorted by name, so Values[0] is the atlas with the smallest name; F_ChangeImageAtlas
        /// uses it as the fallback.
        /// </summary>
        private SortedList<string, UIAtlas> m_commonAtlas = new SortedList<string, UIAtlas>();
        /// <summary>
        /// Maps a sprite name to the atlas that holds it; when two registered atlases share a
        /// sprite name, the one registered later wins.
        /// </summary>
        private Dictionary<string, UIAtlas> m_commonSpriteIdx = new Dictionary<string, UIAtlas>();

        private SortedList<string, UIAtlas> m_skillAtlas = new SortedList<string, UIAtlas>();
        private Dictionary<string, UIAtlas> m_skillSpriteIdx = new Dictionary<string, UIAtlas>();

        private static AtlasHelper _instarnce = null;
        /// <summary>
        /// Created on the first call; later calls return the same instance, which IconAtlas and
        /// IconNode also reach through this method.
        /// </summary>
        public static AtlasHelper GetInstance()
        {
            if (_instarnce != null)
            {
                return _instarnce;
            }
            else
            {
                _instarnce = new AtlasHelper();
                return _instarnce;
            }

        }
        //插入源节点
        public void F_CreatUseAtlasList(Transform pRoot)
        {
            // Only the first call does anything. Later calls keep the existing root and ignore
            // pRoot, and the first atlas already exists by then.
            if (m_AtlasRoot == null)
            {
                m_AtlasRoot = new GameObject("AtlasRoot");

                // With a null pRoot the root stays at the top level of the scene.
                if (pRoot != null)
                {
                    m_AtlasRoot.transform.parent = pRoot;
                }

                CreateAtlas(m_DefaultTexSize, m_DefaultGridSize);
            }
           
        }
        //创建一个新的图集
        private IconAtlas CreateAtlas(int iTexSize, int iGridSize)
        {
            IconAtlas MyIconTexList = new IconAtlas();
            // Read once into a local, because each read of the property uses up a number.
            string tAtlasName = m_CreateAtlasName;
            MyIconTexList.F_Create(tAtlasName, iTexSize, iGridSize, m_AtlasRoot);           
            m_AtlasList.Add(tAtlasName, MyIconTexList);
            return MyIconTexList;
        }
        //插入节点信息
        public bool F_InsertIconNode(IconNode node,Texture2D tex)
        {
            // First fit across atlases: the icon goes into the first atlas whose grid has a free
            // rectangle big enough. The enumerator is disposed on both exits.
            var list = m_AtlasList.GetEnumerator();
            while (list.MoveNext())
            {
                if (list.Current.Value.F_AddNode(node, tex, tex.width, tex.height))
                {
                    list.Dispose();
                    return true;
                }
            }
            list.Dispose();

            // Each call that finds no room creates another default atlas. The result is false only
            // if the icon does not fit even an empty atlas, for example when it is wider than 1024
            // pixels.
            var newAtlas = CreateAtlas(m_DefaultTexSize, m_DefaultGridSize);
            // This does not register the node in m_NodeList; F_SetIcon does that.
            return newAtlas.F_AddNode(node, tex, tex.width, tex.height);
        }
        //从图集中移除一个节点
        public void F_RemoveIconNode(IconNode node)
        {
            // Only nodes registered under their name are removed, and the node's V_Atlas is
            // called, so it must have been placed in an atlas.
            if (m_NodeList.ContainsKey(node.V_Name))
            {
                node.V_Atlas.F_RemoveNode(node);
                m_NodeList.Remove(node.V_Name);
            }
            else
            {
                Debuger.LogWarning("移除一个不存在的节点");
            }
        }
        //移除贴图空白像素
        private Texture2D RemoveNullPixels(Texture2D Tex)
        {
            // Finds the bounding box of pixels with alpha above zero and copies that box into a
            // new texture. During the scan a pixel's index is x * height + y; MinY and MaxY track
            // x while MinX and MaxX track y.
            Color32[] colorList = Tex.GetPixels32();
            int width = Tex.width;
            int height = Tex.height;

            int texWidth = 0;
            int texHeight = 0;
            int MinX = width, MaxX = 0, MinY = height, MaxY = 0;
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color32 color = colorList[x * height + y];
                    if (color.a > 0)
                    {
                        if (x < MinY)
                        {
                            MinY = x;
                        }

                        if (x > MaxY)
                        {
                            MaxY = x;
                        }

                        if (y < MinX)
                        {
                            MinX = y;
                        }

                        if (y > MaxX)
                        {
                            MaxX = y;
                        }
                    }
                }
            }
            // For example, visible pixels found at y 2 through 5 give MinX 2, MaxX 5 and a width
            // of 5 - 2 + 1 = 4.
            texWidth = MaxX - MinX + 1;
            texHeight = MaxY - MinY + 1;

            Color32[] colorArray = new Color32[texWidth * texHeight];
            for (int x = 0; x < texWidth; x++)
            {
                for (int y = 0; y < texHeight; y++)
                {
                    colorArray[x * texHeight + y] = colorList[(x + MinY) * height + y + MinX];
                }
            }
            Texture2D newTex = new Texture2D(texWidth, texHeight);
            newTex.SetPixels32(colorArray);
            newTex.Apply();
            return newTex;
        }

        public void F_AddCommonAtlas(UIAtlas atlas, string name)
        {
            if (atlas == null)
            {
                Debuger.LogError("设置进来的图集为空，" + name);
                return;
            }

            // Registering again under the same name replaces the earlier atlas for that key.
            m_commonAtlas[name] = atlas;
            // Keeps the atlas object alive across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(atlas.gameObject);

            //需要一个空的图片在图集中，用来占位
            GameObject atlasForSelectObj = new GameObject(name);
            UISprite sprite = atlasForSelectObj.AddComponent<UISprite>();
            sprite.atlas = atlas;
            // The placeholder is parented under the battle view manager and hidden, so BattleMgr
            // and its V_AllViewMgr must exist when this runs.
            atlasForSelectObj.transform.parent = BattleMgr.GetInstance().V_AllViewMgr.transform;
            atlasForSelectObj.gameObject.SetActive(false);

            // Every named sprite in the atlas is indexed; entries with an empty name are skipped.
            foreach (UISpriteData data in atlas.spriteList)
            {
                if (string.IsNullOrEmpty(data.name))
                    continue;
                

                m_commonSpriteIdx[data.name] = atlas;
            }
        }

        public bool F_HasCommonAtlas()
        {
            return m_commonAtlas.Count > 0;
        }

        /// <summary>
        /// Same steps as F_AddCommonAtlas, but fills the skill tables, which F_ChangeImageAtlas
        /// consults only for paths containing "Skill".
        /// </summary>
        public void F_AddSkillAtlas(UIAtlas atlas, string name)
        {
            if (atlas == null)
            {
                Debuger.LogError("设置进来的图集为空，" + name);
                return;
            }

            m_skillAtlas[name] = atlas;
            UnityEngine.Object.DontDestroyOnLoad(atlas.gameObject);

            GameObject atlasForSelectObj = new GameObject(name);
            UISprite sprite = atlasForSelectObj.AddComponent<UISprite>();
            sprite.atlas = atlas;
            atlasForSelectObj.transform.parent = BattleMgr.GetInstance().V_AllViewMgr.transform;
            atlasForSelectObj.gameObject.SetActive(false);

            foreach (UISpriteData data in atlas.spriteList)
            {
                if (string.IsNullOrEmpty(data.name))
                    continue;
                

                m_skillSpriteIdx[data.name] = atlas;
            }
        }

        public void F_ChangeImageAtlas(UISprite Image, string ImagePath, bool UsePicSize = true, string SpriteName = "", Action CallBack = null)
        {
            // Logs an error-level trace only for sprites whose object is named "MainHand".
            if (Image.name == "MainHand")
                Debuger.LogError("设置图片：" + ImagePath);

            // The gate applies to every branch: with no common atlas registered, or a path holding
            // none of containString, the sprite is left unchanged and the callback never runs.
            if (m_commonAtlas.Count == 0 || !checkCommonSprite(ImagePath))
            {
                Debuger.LogError("图集中找不到图标路径" + ImagePath);
                return;
            }


                // For "Icon/Skill/fire", start is 10 and length is 15 - 10 - 1 = 4, giving "fire".
                // A path without '/' gives start -1 and the whole path; a path ending in '/' gives
                // an empty name.
                int start = ImagePath.LastIndexOf('/');
                int length = ImagePath.Length - start - 1;
                string realName = ImagePath.Substring(ImagePath.LastIndexOf('/') + 1, length);
                // "Skill" is tested before "Rune", so a path containing both uses the skill
                // tables.
                if (ImagePath.Contains("Skill"))
                {
                    if (string.IsNullOrEmpty(realName))
                        return;

                    UIAtlas ret;
                    // An unknown name falls back to the first skill atlas by name, or to
                    // V_RuneAtlas when no skill atlas is registered.
                    if (!m_skillSpriteIdx.TryGetValue(realName, out ret))
                        ret = m_skillAtlas.Count > 0 ? m_skillAtlas.Values[0] : V_RuneAtlas;

                    Image.atlas = ret;
                }
                else if (ImagePath.Contains("Rune"))
                {
                    // Unlike the other two branches, this one does not return on an empty name.
                    Image.atlas = V_RuneAtlas;
                }
                else
                {
                    if (string.IsNullOrEmpty(realName))
                        return;

                    UIAtlas ret;
                    // Values[0] exists here because the gate above required at least one common
                    // atlas.
                    if (!m_commonSpriteIdx.TryGetValue(realName, out ret))
                        ret = m_commonAtlas.Values[0];
                           
                    Image.atlas = ret;
                }
                Image.spriteName = realName;

                // If the chosen atlas lacks the sprite, any branch ends up on V_RuneAtlas. This
                // lookup assumes a non-null atlas was assigned above.
                if (Image.atlas.GetSprite(Image.spriteName) == null)
                {
                    Image.atlas = V_RuneAtlas;
                }

                if (UsePicSize)
                {
                    // Resizes the widget to the sprite's pixel size.
                    Image.MakePixelPerfect();
                }

                if (CallBack != null)
                {
                    CallBack();
                }
        }

        private bool checkCommonSprite(string pPath)
        {
            // Returns true when the path contains any entry of containString; a null or empty path
            // returns false.
            if (string.IsNullOrEmpty(pPath))
                return false;

            for (int i = 0; i < containString.Length; ++i)
            {
                if (pPath.Contains(containString[i]))
                    return true;
            }

            return false;
        }

        //设置图标(如果用图标池的节点则填写节点标识名，否则用新图片路径)
        public void F_SetIcon(GameObject SpriteObj, string IconName, string IconPath = "", bool UsePicSize = true, Action CallBack = null)
        {
            //寻找图标节点
            IconNode tNode = null;
            // An existing node is reused even when IconPath differs; the path is read only when
            // the name is new.
            if (m_NodeList.ContainsKey(IconName))
            {
                //存在
                tNode = m_NodeList[IconName];
            }
            else if(!string.IsNullOrEmpty(IconPath))
            {
                //创建
                tNode = new IconNode();
                tNode.V_Name = IconName;
                tNode.V_bInit = false;
                tNode.V_Path = IconPath;
                // When the name is unknown and IconPath is empty, tNode stays null and the call
                // does nothing, including the callback.
                m_NodeList.Add(tNode.V_Name, tNode);                
            }

            if (tNode != null)
            {
                //判断是否添加过图标
                IconSprite tIconSprite = SpriteObj.GetComponent<IconSprite>();
                // A reused IconSprite first releases its previous node's reference through
                // F_Destroy, so the old node's count drops before the new one is attached.
                if (tIconSprite != null)
                {
                    tIconSprite.F_Destroy();
                }
                else
                {
                    tIconSprite = SpriteObj.AddComponent<IconSprite>();
                }

                
                UISprite tUISprite = SpriteObj.GetComponent<UISprite>();
                if (tUISprite == null)
                {
                    tUISprite = SpriteObj.AddComponent<UISprite>();
                }
                // Cleared so the old icon is not shown while the new one loads.
                tUISprite.spriteName = string.Empty;                

                tIconSprite.V_UISprite = tUISprite;
                tIconSprite.V_bUsePicSize = UsePicSize;
                tIconSprite.V_IconNode = tNode;
                tIconSprite.V_FinshCallBack = CallBack;
                // Adds a reference to the node and shows the icon now if it is loaded, or once
                // loading finishes.
                tNode.F_AddWaitSprite(tIconSprite);
            }
            
        }       
    }

    /// <summary>
    /// 图集缓冲
    /// </summary>
    public class IconAtlas
    {
        private string m_AtlasName = string.Empty;
        private Texture2D m_Tex = null;//图集对应贴图
        private Material m_Mat = null;//图集对应材质
        private UIAtlas m_UIAtlas = null;//图集组件
        private GameObject m_AtlasObj = null;//图集挂点

        /// <summary>
        /// Grid cell size in pixels.
        /// </summary>
        private int m_iGridSize = 32;//方格贴图大小
        private int m_iTexSize = 1024;//图集贴图大小
        /// <summary>
        /// Number of grid cells across the atlas; rows index the pixel X axis, columns index Y
        /// measured from the top.
        /// </summary>
        private int m_iRowNum = 0;//方格数横
        private int m_iColNum = 0;//方格数竖

        /// <summary>
        /// m_vGrid[x, y] is true when that cell is occupied.
        /// </summary>
        private bool[,] m_vGrid = null;//方格情况
        private Dictionary<string, IconNode> m_NodeList = new Dictionary<string, IconNode>();//图集中的图标节点
        public string V_AtlasName { get { return m_AtlasName; } }
        public UIAtlas V_UIAtlas { get { return m_UIAtlas; } }

        /// <summary>
        /// 创建图集
        /// </summary>
        /// <param name="AtlasName">图集名</param>
        /// <param name="iTexSize">单张贴图尺寸</param>
        /// <param name="iGridSize">小格子图尺寸</param>
        public void F_Create(string AtlasName, int iTexSize, int iGridSize, GameObject Parent)
        {
            m_AtlasName = AtlasName;
            m_iTexSize = iTexSize;
            m_iGridSize = iGridSize;
            // The grid is square. For example 1024 / 8 = 128 cells per side; a size that does not
            // divide evenly drops the remainder.
            m_iRowNum = m_iTexSize / m_iGridSize;
            m_iColNum = m_iTexSize / m_iGridSize;
            m_vGrid = new bool[m_iRowNum, m_iColNum];
            for (int x = 0; x < m_iRowNum; ++x)
            {
                for (int y = 0; y < m_iColNum; ++y)
                {
                    m_vGrid[x, y] = false;
                }
            }

            //优先使用透明度设置
            m_Tex = new Texture2D(m_iTexSize, m_iTexSize,TextureFormat.ARGB32,false);
            m_Tex.name = AtlasName + "_Tex";
            // A default Color is transparent black, so the atlas starts fully transparent until
            // icons are copied in.
            Color[] mColor = new Color[m_iTexSize * m_iTexSize];
            m_Tex.SetPixels(mColor);            
            m_Tex.Apply();
            
            //创建材质
            m_Mat = new Material(Shader.Find("Unlit/Transparent Colored"));
            m_Mat.name = AtlasName + "_Mat";
            //材质上赋值图片
            m_Mat.mainTexture = m_Tex;

            //创建一个新的挂点
            m_AtlasObj = new GameObject(AtlasName);
            m_AtlasObj.transform.localPosition = Vector3.zero;
            m_AtlasObj.transform.localScale = Vector3.one;
            m_AtlasObj.transform.localRotation = Quaternion.identity;
            // The parent is set after the local values.
            m_AtlasObj.transform.parent = Parent.transform;

            //添加UI图集对应组件，将材质赋给图集组件
            m_UIAtlas = m_AtlasObj.AddComponent<UIAtlas>();
            // Sprites in this UIAtlas are drawn from m_Tex through this material, so pixel writes
            // appear only after F_ApplyTex uploads them.
            m_UIAtlas.spriteMaterial = m_Mat;
        }

        /// <summary>
        /// 插入节点
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        public bool F_AddNode(IconNode Node,Texture2D tex,int width,int height,bool isClean = false)
        {
            //获取图标图片贴图宽高，并转换为图集方格大小
            int BestRow = -1;
            int BestCol = -1;
            bool bFlag1 = false;
            bool bFlag2 = false;
            
            // Converts the icon size to cells by rounding up. With 8-pixel cells a 40 x 20 icon
            // gets 40 / 8 = 5 columns and 20 / 8 = 2 rows plus 1 for the 4-pixel remainder, so 5 x
            // 3 cells.
            Node.V_iPixelWidth = width;
            Node.V_iPixelHeight = height;
            Node.V_iRowLen = Node.V_iPixelWidth / m_iGridSize;
            if ((Node.V_iPixelWidth - Node.V_iRowLen * m_iGridSize) > 0)
            {
                Node.V_iRowLen += 1;//不足添补一个
            }                
            Node.V_iColLen = Node.V_iPixelHeight / m_iGridSize;
            if ((Node.V_iPixelHeight - Node.V_iColLen * m_iGridSize) > 0)
            {
                Node.V_iColLen += 1;//不足添补一个
            }

            //判断图集中是否有符合大小要求的区域
            for (int r = 0; r < m_iRowNum - Node.V_iRowLen + 1; ++r)
            {
                // First-fit scan over every start cell, grid x in the outer loop and grid y in the
                // inner loop. An icon larger than the grid makes the loop bounds negative, so
                // nothing is found and false is returned.
                for (int c = 0; c < m_iColNum - Node.V_iColLen + 1; ++c)
                {
                    bFlag1 = true;
                    for (int x = 0; x < Node.V_iRowLen ; ++x)
                    {
                        // A cheap first check of only the top strip of cells at this start before
                        // testing the whole rectangle.
                        if (m_vGrid[r + x, c])
                        {
                            bFlag1 = false;
                            break;
                        }
                    }

                    if (bFlag1)
                    {
                        bFlag2 = true;
                        // Tests every cell of the rectangle; bFlag2 turning false also stops the
                        // outer y loop.
                        for (int y = 0; y < Node.V_iColLen && bFlag2; ++y)
                        {
                            for (int x = 0; x < Node.V_iRowLen; ++x)
                            {
                                if (m_vGrid[r + x, c + y])
                                {
                                    bFlag2 = false;
                                    break;
                                }
                            }
                        }

                        if (bFlag2)
                        {
                            BestRow = r;
                            BestCol = c;
                            break;
                        }
                    }
                }

                // Leaves the outer loop as soon as the inner loop has found a place.
                if (BestRow >= 0 && BestCol >= 0)
                {
                    break;
                }
            }

            if (BestRow >= 0 && BestCol >= 0)
            {
                Node.V_Atlas = this;
                Node.V_iRow = BestRow;
                Node.V_iCol = BestCol;
                // Cell indexes become pixel offsets: BestRow 3 with 8-pixel cells starts at pixel
                // 24.
                Node.V_iStartPixelRow = BestRow * m_iGridSize;
                Node.V_iStartPixelCol = BestCol * m_iGridSize;
                //添加SpriteData
                UISpriteData data = new UISpriteData();
                data.name = Node.V_Name;
                // The sprite rectangle uses the column offset as a distance from the top of the
                // atlas.
                data.SetRect(Node.V_iStartPixelRow, Node.V_iStartPixelCol, Node.V_iPixelWidth, Node.V_iPixelHeight);
                m_UIAtlas.spriteList.Add(data);

                //添加图标节点到图集中
                m_NodeList.Add(Node.V_Name, Node);

                //设置该区域方格为已占用
                F_MakeNodeWritable(Node, false);

                //拷贝贴图部分像素到图集贴图上
                if (tex != null)
                {
                    Color[] mColor = tex.GetPixels();
                    // SetPixels counts y from the bottom, so the top-based offset is flipped: size
                    // 1024, start 24 and height 20 give y = 1024 - 24 - 20 = 980. Nothing is
                    // uploaded here; the caller runs F_ApplyTex.
                    m_Tex.SetPixels(Node.V_iStartPixelRow, (m_iTexSize - Node.V_iStartPixelCol - Node.V_iPixelHeight), Node.V_iPixelWidth, Node.V_iPixelHeight, mColor);
                }
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// 从图集中移除一个图标节点
        /// </summary>
        /// <param name="Node"></param>
        public void F_RemoveNode(IconNode Node)
        {
            // Removes the first sprite entry with the node's name. The pixels stay in the texture
            // until a later insert overwrites the freed cells.
            for (int i = 0; i < m_UIAtlas.spriteList.Count; ++i)
            {
                UISpriteData data = m_UIAtlas.spriteList[i];
                if (data.name == Node.V_Name)
                {
                    m_UIAtlas.spriteList.Remove(data);                    
                    break;
                }
            }

            // Only the atlas link is cleared; V_iRow, V_iCol and the cell lengths stay set, which
            // F_MakeNodeWritable below relies on.
            Node.V_Atlas = null;
            //从图集中移除该节点
            m_NodeList.Remove(Node.V_Name);
            //设置该节点方格为为占用状态
            F_MakeNodeWritable(Node, true);
        }

        /// <summary>
        /// 设置节点占用的方格设置为被占用或占用
        /// </summary>
        /// <param name="Node"></param>
        /// <param name="Writable"></param>
        public void F_MakeNodeWritable(IconNode Node, bool Writable)
        {
            // Covers V_iRowLen x V_iColLen cells from (V_iRow, V_iCol). A node at (3, 0) with 5 x
            // 3 cells sets x 3 to 7 and y 0 to 2.
            for (int x = Node.V_iRow; x < Node.V_iRow + Node.V_iRowLen; ++ x)
            {
                for (int y = Node.V_iCol; y < Node.V_iCol + Node.V_iColLen; ++ y)
                {
                    //插入是设置为被占用,所以需要取反
                    m_vGrid[x, y] = !Writable;
                }
            }
        }

        /// <summary>
        /// 移除占用区域覆盖的节点
        /// </summary>
        /// <param name="Node"></param>
        public void F_RemoveCoverNode(IconNode Node)
        {
            // Nodes are collected first and removed afterwards, because removal runs through
            // AtlasHelper to F_RemoveNode, which deletes from m_NodeList, and a dictionary may not
            // change while it is being enumerated.
            List<IconNode> mCoverNodeList = new List<IconNode>();
            var list = m_NodeList.GetEnumerator();
            while (list.MoveNext())
            {
                //移除时必须确保引用为0
                if (list.Current.Value.V_Ref <= 0)//不进入其中,已经被释放不用处理
                {
                    //有重叠区域
                    if (IsNodeOverlaps(Node, list.Current.Value))
                    {
                        mCoverNodeList.Add(list.Current.Value);
                    }
                }
            }
            list.Dispose();

            if (mCoverNodeList.Count > 0)
            {
                for (int i = 0; i < mCoverNodeList.Count; ++i)
                {
                    // A node is only removed if AtlasHelper knows its name; otherwise a warning is
                    // logged and the node stays.
                    AtlasHelper.GetInstance().F_RemoveIconNode(mCoverNodeList[i]);
                }
            }
        }

        /// <summary>
        /// 判断是否有占用区域
        /// </summary>
        /// <param name="nodeA"></param>
        /// <param name="nodeB"></param>
        /// <returns></returns>
        bool IsNodeOverlaps(IconNode nodeA, IconNode nodeB)
        {
            // Pixel rectangle test using strict less-than, so rectangles whose edges merely touch
            // count as overlapping. A starts at column 0 with height 16 and B at column 16: 16 <
            // 16 is false, so they overlap.
            return !((nodeA.V_iStartPixelCol + nodeA.V_iPixelHeight < nodeB.V_iStartPixelCol) || //nodeA在nodeB上面
                        (nodeB.V_iStartPixelCol + nodeB.V_iPixelHeight < nodeA.V_iStartPixelCol) || //nodeA在nodeB下面
                        (nodeA.V_iStartPixelRow + nodeA.V_iPixelWidth < nodeB.V_iStartPixelRow) || //nodeA在nodeB左面
                        (nodeB.V_iStartPixelRow + nodeB.V_iPixelWidth < nodeA.V_iStartPixelRow)); //nodeA在nodeB右面
        }

        /// <summary>
        /// 回收图标节点占用的方格
        /// </summary>
        private void RecoverNode()
        {
            // Frees the cells of nodes with no references but keeps them listed and keeps their
            // sprite data, so their area can be reused while their name still resolves in the
            // atlas.
            var list = m_NodeList.GetEnumerator();
            while (list.MoveNext())
            {
                if (list.Current.Value.V_Ref <= 0)
                {
                    F_MakeNodeWritable(list.Current.Value, true);
                }
            }
        }      

        /// <summary>
        /// 应用图集贴图
        /// </summary>
        public void F_ApplyTex()
        {
            if (m_Tex != null)
            {
                // Uploads the pixels written by F_AddNode to the GPU.
                m_Tex.Apply();
            }        
        }

        /// <summary>
        /// 释放该图集
        /// </summary>
        public void F_Release()
        {
            //贴图设置为null立即释内存
            m_Mat = null;
            // These lines only drop references; destroying m_AtlasObj also destroys the UIAtlas
            // component on it.
            m_Tex = null;

            GameObject.Destroy(m_AtlasObj);
        }
    }

    /// <summary>
    /// 单个图标节点
    /// </summary>
    public class IconNode
    {
        /// <summary>
        /// Position and size in grid cells, set by IconAtlas.F_AddNode and read by
        /// F_MakeNodeWritable.
        /// </summary>
        public int V_iRow = 0;//所在图集方格行数
        public int V_iCol = 0;//所在图集方格列数
        public int V_iRowLen = 0;//所占据的方格长度
        public int V_iColLen = 0;//所占据的方格宽度
        /// <summary>
        /// The same position in pixels, used for the sprite rectangle and for IsNodeOverlaps.
        /// </summary>
        public int V_iStartPixelRow = 0;//所在图集起始行
        public int V_iStartPixelCol = 0;//所在图集起始列      
        public IconAtlas V_Atlas = null;//所在图集

        /// <summary>
        /// Raised once per sprite queued in F_AddWaitSprite and lowered by IconSprite.F_Destroy. At
        /// zero or below, the node's cells may be freed by RecoverNode or F_RemoveCoverNode.
        /// </summary>
        private int m_iRef = 0;//本节点图集引用计数,优先用图集，只有图集没图标时才显示    

        public string V_Name = string.Empty;//图标名
        public string V_Path = string.Empty;//图标路径   

        private List<IconSprite> m_WaitSprite = new List<IconSprite>();//等待处理队列
        private List<IconSprite> m_RelativeSprite = new List<IconSprite>();//已处理关联队列(支持多个sprite关联同一个节点)

        public bool V_bInit = false;//图标已加载入图集
        public bool V_StartLoad = false;//本节点图标已开始加载
        public int V_Ref { get { return m_iRef; } }
        public int V_iPixelWidth = 32;//图标宽
        public int V_iPixelHeight = 32;//图标高

        public int F_AddRef()
        {
            m_iRef += 1;
            return m_iRef;
        }
        public int F_Release()
        {
            m_iRef -= 1;
            return m_iRef;
        }

        //添加sprite到等待队列
        public void F_AddWaitSprite(IconSprite Sp)
        {
            // The reference is taken before loading, so it counts even if the load later fails.
            F_AddRef();
            m_WaitSprite.Add(Sp);

            // Before loading starts, the load is begun once; sprites added while it runs simply
            // wait in the queue.
            if (V_bInit)
            {
                //已初始化则立即显示
                F_DealWaitSprite();
            }
            else
            {
                //开始加载
                if (!V_StartLoad) LoadIcon();
            }            
        }

        /// <summary>
        /// 处理等待队列
        /// </summary>
        private void F_DealWaitSprite()
        {
            // Points each waiting sprite at this node's atlas and name, then moves it to the
            // related list.
            for (int i = 0; i < m_WaitSprite.Count; ++ i)
            {
                if (m_WaitSprite[i] != null && m_WaitSprite[i].V_UISprite != null)
                {
                    if(V_Atlas != null && V_Atlas.V_UIAtlas != null)
                    {
                        m_WaitSprite[i].V_UISprite.atlas = V_Atlas.V_UIAtlas;//设置所在的图集
                        m_WaitSprite[i].V_UISprite.spriteName = V_Name;//设置图标名

                        //是否用原图尺寸
                        if (m_WaitSprite[i].V_bUsePicSize)
                        {
                            m_WaitSprite[i].V_UISprite.MakePixelPerfect();
                        }

                        //回调
                        if(m_WaitSprite[i].V_FinshCallBack != null)
                        {
                            m_WaitSprite[i].V_FinshCallBack();
                            
                        }
                        // Marks the node's cells occupied again, since a node at zero references
                        // may have had its cells freed while it stayed in the atlas.
                        this.V_Atlas.F_MakeNodeWritable(this, false);
                        //添加到已处理队列中
                        m_RelativeSprite.Add(m_WaitSprite[i]);
                    }
                    else
                    {
                        
                        // Reached when the node has no atlas, for example after F_RemoveNode
                        // cleared V_Atlas while V_bInit stayed true.
                        Debuger.LogError("图标图集创建失败,图标池已经满!!!");
                        
                    }
                    
                }
            }
            // The queue is cleared even for entries that failed, so those are not retried.
            m_WaitSprite.Clear();
        }

        /// <summary>
        /// 刷新所有关联sprite
        /// </summary>
        public void F_RefreshRelativeSprite()
        {
            // Reapplies the current sprite name on every related sprite that is still alive.
            string SpriteName = string.Empty;
            for (int i = 0; i < m_RelativeSprite.Count; ++i)
            {
                if (m_RelativeSprite[i] != null && m_RelativeSprite[i].V_UISprite != null)
                {
                    //刷新图片
                    SpriteName = m_RelativeSprite[i].V_UISprite.spriteName;
                    // Clearing the name first makes the second assignment a real change, so the
                    // sprite looks up its data again.
                    m_RelativeSprite[i].V_UISprite.spriteName = string.Empty;
                    m_RelativeSprite[i].V_UISprite.spriteName = SpriteName;
                }
            }

            //清除null的关联
            ClearNullRelativeSprite();
        }

        /// <summary>
        /// 清除无效的关联对象
        /// </summary>
        private void ClearNullRelativeSprite()
        {
            // Removes one invalid entry per pass and calls itself to rescan from the start, so the
            // recursion depth equals the number of invalid entries.
            int RemoveIndex = -1;
            for (int i = 0; i < m_RelativeSprite.Count; ++i)
            {
                if (m_RelativeSprite[i] == null || m_RelativeSprite[i].V_UISprite == null)
                {
                    RemoveIndex = i;
                    break;
                }
            }
            if (RemoveIndex >= 0)
            {
                m_RelativeSprite.RemoveAt(RemoveIndex);
                ClearNullRelativeSprite();
            }
        }

        /// <summary>
        /// 加载图标并添加到图集中
        /// </summary>
        private void LoadIcon()
        {
            // Set before the request so later queued sprites do not start a second load. If the
            // load fails, V_bInit stays false, so there is no retry and waiting sprites stay
            // queued.
            V_StartLoad = true;

            AssetManager.GetInstance().F_GetAsset(V_Path, (go) =>
            {                
                if (go != null)
                {
                    Texture2D tex = go as Texture2D;
                    if(tex != null)
                    {
                        //添加图标节点到图集上
                        if (AtlasHelper.GetInstance().F_InsertIconNode(this, tex))
                        {
                            // Uploads the copied pixels before any sprite is pointed at them.
                            this.V_Atlas.F_ApplyTex();
                            this.V_bInit = true;
                            //处理等待队列
                            F_DealWaitSprite();
                        }
                        else
                        {
                            Debuger.LogError( "图标:" + V_Name + " 添加失败,未找到合适区域!!!");
                        }

                        // Drops only the local reference.
                        tex = null;
                    }
                    else
                    {
                        Debuger.LogError("找不到图标:" + V_Path + " 的贴图!!!");
                    }
                }
            }, typeof(Texture2D), true, false, false,false,false,false);
        }
    }

    /// <summary>
    /// 显示图标的目标对象
    /// </summary>
    public class IconSprite :BaseMonoBehaviour
    {
        public UISprite V_UISprite = null;//结果sprite
        public IconNode V_IconNode = null;//显示的图标节点
        public bool V_bUsePicSize;//是否用原图大小
        public Action V_FinshCallBack = null;//图集完成回调

        /// <summary>
        /// Releases the node reference once. Clearing V_IconNode makes a second call, such as
        /// OnDestroy after reuse in F_SetIcon, release nothing more.
        /// </summary>
        public void F_Destroy()
        {
            if (V_IconNode != null)
            {
                V_IconNode.F_Release();
                V_IconNode = null;
            }      
            V_UISprite = null;
        }

        /// <summary>
        /// Unity calls this when the component or its object is destroyed, so the reference is
        /// returned even without an explicit F_Destroy.
        /// </summary>
        void OnDestroy()
        {
            //释放引用
            F_Destroy();
        }
    }

    /// <summary>
    /// 单张贴图节点
    /// </summary>
    public class TexNode
    {
        /// <summary>
        /// Plain counter for a single texture; F_AddRef and F_Release return the count after the
        /// change.
        /// </summary>
        private int m_iRef = 0;//本节点引用计数,优先用图集，只有图集没图标时才显示   
        
        public Texture2D m_Tex = null;//贴图
        public int V_Ref { get { return m_iRef; }}

        public int F_AddRef()
        {
            m_iRef += 1;
            return m_iRef;
        }
        public int F_Release()
        {
            m_iRef -= 1;
            return m_iRef;
        }
    }

    /// <summary>
    /// 显示图标的目标对象
    /// </summary>
    public class TexSprite : BaseMonoBehaviour
    {
        private string m_TexPath = string.Empty;
        public string V_TexPath{ set { m_TexPath = value; } }
        /// <summary>
        /// Hands the stored path to TextureAtlas for release; nothing happens when no path was set.
        /// </summary>
        public void F_Destroy()
        {
            if (!string.IsNullOrEmpty(m_TexPath))
            {
                TextureAtlas.GetInstance().F_ReleaseTex(m_TexPath);
            }
        }

        void OnDestroy()
        {
            //释放引用
            F_Destroy();
        }
    }

}
