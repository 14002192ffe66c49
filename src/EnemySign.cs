/*
 * Keeps an arrow at the screen border for each tracked unit in EM_DungeonType.GuildBattleField or
 * Angmar dungeons, pointing from the user's own unit toward it. Events set which units are
 * tracked: EnemyAppear with true adds a unit through AddEnemyInScreen, with false removes it
 * through RemoveEnemyInScreen, and ChangeMap destroys and clears everything. The state is two
 * lists paired by index, a unit GameObject and its arrow at the same position, both named with the
 * unit's id so that removal can find them by name. Every frame Update calls UpdateEnemyInScreen,
 * which projects both units to the screen and finds where the line between them meets the screen
 * border. It places the arrow there through the UI camera, clamps and turns it, and hides it while
 * the unit is on screen.
 */
using UnityEngine;
using MU.Define;
using System;
using System.Collections.Generic;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Manager;

public class EnemySign : BaseMonoBehaviour {

    /// <summary>
    /// Prefab cloned once per accepted unit by AddEnemyInScreen; player and NPC arrows read a
    /// UISprite on it to pick their sprite. If it is left unassigned, AddEnemyInScreen returns
    /// before creating anything, so no unit is ever tracked.
    /// </summary>
    [SerializeField]
    private GameObject effect;

    /// <summary>
    /// Filled by GetUICamera on first use and read only through that method.
    /// </summary>
    private Camera m_UICamera;
    /// <summary>
    /// Unit GameObjects being pointed at, each renamed to its id. Entry i belongs with arrow i in
    /// m_listEnemyScreenObj, so any insert or removal must touch both lists at the same index. An
    /// empty list makes UpdateEnemyInScreen return at once.
    /// </summary>
    public List<GameObject> m_listEnemyObj = new List<GameObject>();
    /// <summary>
    /// Arrow instances parented under this object, each named with the id of its unit; the index
    /// pairs it with m_listEnemyObj.
    /// </summary>
    public List<GameObject> m_listEnemyScreenObj = new List<GameObject>();
    /// <summary>
    /// Holding area for arrows about to be destroyed. RemoveEnemyInScreen fills, destroys and
    /// clears it in one call, so it is empty between calls; ChangeMap also destroys and clears
    /// whatever it holds.
    /// </summary>
    public List<GameObject> m_listEnemyScreenObjToRemove = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        // Handlers are registered under the enum names as strings, so only events raised after
        // Start runs reach this object.
        EventMgr.GetInstance().AddEventHandler(EM_EventType.EnemyAppear.ToString(), EnemyAppear);
        EventMgr.GetInstance().AddEventHandler(EM_EventType.ChangeMap.ToString(), ChangeMap);
    }

    void OnDestroy()
    {
        // Uses the same string keys and method groups as Start, so each removal matches its
        // registration.
        EventMgr.GetInstance().RemoveEventHandler(EM_EventType.EnemyAppear.ToString(), EnemyAppear);
        EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ChangeMap.ToString(), ChangeMap);
    }

    /// <summary>
    /// Drops all tracking on a map change; the args are ignored. Besides the arrows it also
    /// destroys the unit GameObjects held in m_listEnemyObj, not only the indicators.
    /// </summary>
    void ChangeMap(params object[] args)
    {
        // All three destroy loops are guarded by the unit list's count; the three lists are
        // cleared below in every case.
        if(m_listEnemyObj.Count > 0)
        {
            foreach(GameObject obj in m_listEnemyObj)
            {
                GameObject.Destroy(obj);
            }
        }
        if (m_listEnemyObj.Count > 0)
        {
            foreach (GameObject obj in m_listEnemyScreenObj)
            {
                GameObject.Destroy(obj);
            }
        }
        if (m_listEnemyObj.Count > 0)
        {
            foreach (GameObject obj in m_listEnemyScreenObjToRemove)
            {
                GameObject.Destroy(obj);
            }
        }
        // Unity's Object.Destroy takes effect at the end of the frame, so clearing right away
        // means the next Update sees empty lists and never touches the objects being destroyed.
        m_listEnemyObj.Clear();
        m_listEnemyScreenObj.Clear();
        m_listEnemyScreenObjToRemove.Clear();
    }

    /// <summary>
    /// args[0] is the unit id and args[1] says whether the unit appeared (true) or should be
    /// dropped (false). Calls with null or fewer than two arguments are ignored.
    /// </summary>
    void EnemyAppear(params object[] args)
    {
        if (args == null || args.Length < 2)
        {
            return;
        }

        // Indicators exist only in the two dungeon types checked here; in any other dungeon both
        // appearance and removal events are ignored.
        if(DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.GuildBattleField && DungeonMgr.GetInstance().V_Model.V_CurDungeonType != EM_DungeonType.Angmar)
        {
            return;
        }

        // Unboxing needs the exact boxed types: args[0] must be a boxed long and args[1] a boxed
        // bool, otherwise the cast throws InvalidCastException.
        long enemyID = (long)args[0];
        bool result = (bool)args[1];

        if(result)
        {
            // The view is looked up by id in the battle's view manager. The if uses Unity's bool
            // conversion, which is false both for null and for a destroyed object, so an unknown
            // id adds nothing.
            EntityFightView view = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(enemyID);
            if(view)
                AddEnemyInScreen(view, enemyID);
        }
        else
        {
            // Removal needs only the id, which is matched against GameObject names, so it works
            // even when the unit's view is gone.
            RemoveEnemyInScreen(enemyID);
        }
    }

	/// <summary>
	/// Repositions the arrows every frame while this component is enabled.
	/// </summary>
	void Update () {
        UpdateEnemyInScreen();
	}

    /// <summary>
    /// Creates one arrow for a unit view and appends arrow and unit to the paired lists. The
    /// arrow's sprite depends on the entity type and, for NPCs, on the config q_id and the user's
    /// GUILDGROUP property. Types and ids not handled below get no arrow, and their clone is
    /// destroyed. Being public, it can also be called directly, without the dungeon check that
    /// EnemyAppear makes.
    /// </summary>
    public void AddEnemyInScreen(EntityFightView view, long enemyID)
    {
        // Duplicates are found by the unit's GameObject, not by id, so a second appearance event
        // for the same view is a no-op.
        if (m_listEnemyObj.Contains(view.gameObject))
            return;
        if (effect == null)
        {
            return;
        }
        GameObject obj = GameObject.Instantiate(effect);
        if(obj == null)
        {
            return;
        }
        // Each path below either styles the clone and falls through to the shared setup, or
        // destroys the clone and returns before anything is added to the lists.
        EM_EntityType type = view.F_GetType();
        if (type == EM_EntityType.Player)
        {
            PlayerView pView = view as PlayerView;
            // For a player the clone is kept even when it has no UISprite; it then shows whatever
            // the prefab shows.
            UISprite utSprite = obj.GetComponent<UISprite>();
            if (utSprite)
            {
                utSprite.spriteName = "zhujiemian_s_0159";
                utSprite.MakePixelPerfect();
            }
        }
        else if (type == EM_EntityType.Monster)
        {
            // Monsters keep the clone unchanged, so their arrow shows the prefab's own sprite.
            MonsterView pView = view as MonsterView;
        }
        else if (type == EM_EntityType.Npc)
        {
            NpcView pView = view as NpcView;
            UISprite utSprite = obj.GetComponent<UISprite>();
            // An NPC arrow needs both a UISprite to style and a successful cast to NpcView; if
            // either fails, the clone is discarded.
            if (utSprite == null || pView == null)
            {
                GameObject.Destroy(obj);
                return;
            }
            // The first id group, 310001 to 310005, always gets an arrow, whatever the user's
            // GUILDGROUP is.
            if (pView.m_NpcModel.V_NpcConfigInfo.q_id == 310001 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310002 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310003 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310004 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310005)
            {
                utSprite.spriteName = "zhujiemian_s_0162";
                utSprite.MakePixelPerfect();
            }
            else if (pView.m_NpcModel.V_NpcConfigInfo.q_id == 310011 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310012 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310013 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310014 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310015)
            {
                // The second group, 310011 to 310015, is skipped when the user's GUILDGROUP
                // property is 1; for any other value, including 2, it gets an arrow.
                if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GUILDGROUP) == 1)
                {
                    GameObject.Destroy(obj);
                    return;
                }
                utSprite.spriteName = "zhujiemian_s_0160";
                utSprite.MakePixelPerfect();
            }
            else if (pView.m_NpcModel.V_NpcConfigInfo.q_id == 310021 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310022 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310023 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310024 ||
                pView.m_NpcModel.V_NpcConfigInfo.q_id == 310025)
            {
                // The third group mirrors the second: ids 310021 to 310025 are skipped when
                // GUILDGROUP is 2 and shown otherwise.
                if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GUILDGROUP) == 2)
                {
                    GameObject.Destroy(obj);
                    return;
                }
                utSprite.spriteName = "zhujiemian_s_0161";
                utSprite.MakePixelPerfect();
            }
            else
            {
                // Any other NPC id gets no arrow.
                GameObject.Destroy(obj);
                return;
            }
        }
        else
        {
            // Entity types other than player, monster and NPC get no arrow.
            GameObject.Destroy(obj);
            return;
        }
        // Shared setup. The clone is named with the id so that RemoveEnemyInScreen can find it by
        // name; for example, id 12345 gives the name 12345.
        obj.SetActive(true);
        obj.name = enemyID.ToString();
        obj.transform.parent = this.transform;
        obj.transform.localScale = Vector3.one;
        // World position zero is only a placeholder until UpdateEnemyInScreen places the arrow on
        // the next frame.
        obj.transform.position = Vector3.zero;
        m_listEnemyScreenObj.Add(obj);

        // The unit's own GameObject is renamed to the id as well, which the second loop of
        // RemoveEnemyInScreen relies on. Both lists grow by one here, which keeps the index
        // pairing.
        GameObject ooo = view.gameObject;
        ooo.name = enemyID.ToString();
        m_listEnemyObj.Add(ooo);
    }

    /// <summary>
    /// Drops the arrow and unit tracked under id and also prunes entries whose unit has been
    /// destroyed. The first loop handles the first arrow named id; the second sweeps the unit list.
    /// Example: units named 5 and 7, arrows named 5 and 7, and id 7. The first loop removes index 1
    /// from both lists, and the second finds nothing named 7, so only destroyed units could still
    /// go. An unknown id removes nothing there but still runs the sweep.
    /// </summary>
    public void RemoveEnemyInScreen(long id)
    {
        for (int i = 0; i < m_listEnemyScreenObj.Count; i++)
        {
            if (m_listEnemyScreenObj[i].name == id.ToString())
            {
                // The arrow goes through the holding list, which is destroyed and emptied in the
                // same call; its unit, at the same index, is dropped with it even if destroyed. break
                // stops after the first match, so RemoveAt never shifts an index the loop still reads.
                m_listEnemyScreenObjToRemove.Add(m_listEnemyScreenObj[i]);
                m_listEnemyScreenObj.RemoveAt(i);
                m_listEnemyObj.RemoveAt(i);
                for (int j = 0; j < m_listEnemyScreenObjToRemove.Count; j++ )
                {
                    GameObject.Destroy(m_listEnemyScreenObjToRemove[j]);
                }
                m_listEnemyScreenObjToRemove.Clear();
                break;
            }
        }
        for (int i = 0; i < m_listEnemyObj.Count; i++)
        {
            // A destroyed unit compares equal to null under Unity's overloaded ==. Entries whose
            // unit is gone, and any other named by id, are dropped with their arrow at the same
            // index; i-- reads next the entry that moved into i.
            if (m_listEnemyObj[i] == null || m_listEnemyObj[i].name == id.ToString())
            {
                m_listEnemyObj.RemoveAt(i);          
                // The arrow is read at index i while m_listEnemyScreenObj still holds it there,
                // before the RemoveAt below shifts later arrows down.
                GameObject.Destroy(m_listEnemyScreenObj[i]);
                m_listEnemyScreenObj.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Returns the y at which the straight line through the screen points posCenter and posEnemy
    /// passes the given x; z is ignored. The slope is dy/dx, and the second term is the intercept,
    /// cy - cx*slope. Example: center (100,100) and enemy (300,200) give slope 0.5 and intercept
    /// (100*200 - 100*100)/200 = 50, so x = 0 gives 50 and x = 300 gives 200. When both x values
    /// are equal, the float divisions yield an infinity or NaN instead of throwing.
    /// </summary>
    private float GetEnemyInScreenY(float x, Vector3 posEnemy, Vector3 posCenter)
    {
        float y = x * ((posEnemy.y - posCenter.y) / (posEnemy.x - posCenter.x))
            + (posCenter.y * (posEnemy.x - posCenter.x) - posCenter.x * (posEnemy.y - posCenter.y)) / (posEnemy.x - posCenter.x);
        return y;
    }

    /// <summary>
    /// Inverse of GetEnemyInScreenY: the x at which the same line reaches the given y, computed as
    /// (y - intercept) times dx/dy. With the same points, y = 200 gives (200 - 50) * 2 = 300. Equal
    /// y coordinates make dx/dy infinite, and equal x coordinates make the intercept infinite or
    /// NaN.
    /// </summary>
    private float GetEnemyInScreenX(float y, Vector3 posEnemy, Vector3 posCenter)
    {
        float x = (y - (posCenter.y * (posEnemy.x - posCenter.x) - posCenter.x * (posEnemy.y - posCenter.y)) / (posEnemy.x - posCenter.x))
            * ((posEnemy.x - posCenter.x) / (posEnemy.y - posCenter.y));
        return x;
    }

    /// <summary>
    /// Finds the object named UI2DCamera once and caches its Camera. The null test uses Unity's
    /// overloaded ==, so a destroyed cached camera triggers a fresh lookup.
    /// </summary>
    private Camera GetUICamera() {
		if (m_UICamera == null) {
            m_UICamera = GameObject.Find("UI2DCamera").GetComponent<Camera>();
		}
		return m_UICamera;
	}

    /// <summary>
    /// Places every tracked arrow for the current frame. Positions come from two projections
    /// through Camera.main: the unit and the user's own view. The branches pick the screen edge
    /// where the line from user to unit leaves the screen and convert that screen point to a world
    /// point with the UI camera. They may then halve local coordinates and clamp them to a quarter
    /// of the screen size. The turn set inside a branch is replaced at the end by an angle from the
    /// world-space offset, unless that angle is NaN.
    /// </summary>
    public void UpdateEnemyInScreen()
    {
        if (m_listEnemyObj.Count == 0 || GetUICamera() == null)
        {
            return;
        }
        // Screen size in pixels, read once per call; these values bound the projected points, and
        // a quarter of them limits the arrows' local coordinates.
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Declared outside the loop but rewritten for each arrow that passes the check below, so
        // no value carries over from one unit to the next.
        bool down = false;
        float angle = 0;
        for (int i = 0; i < m_listEnemyScreenObj.Count; i++)
        {
            // The two lists are paired by index, so arrow i points at unit i. AddEnemyInScreen
            // appends to both in one call, and removal drops an arrow and its unit together, so both
            // keep the same order. If the main camera or either entry is missing, that arrow stays
            // where it was last frame.
            if (m_listEnemyObj.Count > i && m_listEnemyObj[i] != null && m_listEnemyScreenObj[i] != null && Camera.main != null)
            {
                // Screen point of the unit: x and y are pixels, and z is the distance in front of
                // the main camera, negative when the unit is behind it.
                Vector3 enemyPos = Camera.main.WorldToScreenPoint(m_listEnemyObj[i].transform.position);
                // Screen point of the user's own view; the line from this point through enemyPos
                // decides where the arrow goes.
                Vector3 centerPos = Camera.main.WorldToScreenPoint(BattleMgr.GetInstance().V_AllViewMgr.V_UserView.transform.position);

                // World-space offset from the user to the unit. Only its x and z feed the final
                // angle, so a difference in height does not turn the arrow.
                Vector3 target = m_listEnemyObj[i].transform.position - BattleMgr.GetInstance().V_AllViewMgr.V_UserView.transform.position;

                // Angle of the offset on the ground plane: atan(z/x) in radians, divided by pi/180
                // to give degrees, so it lies between -90 and 90. Example: offset (1, 0, 1) gives
                // atan(1) = 0.785 rad = 45 degrees. With x and z both zero, 0/0 is NaN and so is
                // the angle. With x = 0 and z > 0, z/x is +Infinity and atan gives 90 degrees.
                angle = (float)(Math.Atan(target.z / target.x) / 0.017453292519943295);
                // Atan alone cannot tell opposite directions apart, so 180 is added when the unit
                // lies at x <= 0, and 45 is added in every case. Example: offset (1,0,1) gives 45
                // + 45 = 90, and offset (-1,0,-1) gives 45 + 225 = 270.
                float angleCorr = (target.x > 0 ? 0 : 180) + 45;

                // A point behind the camera projects mirrored, so the branches below that test
                // down use the edge opposite to the one enemyPos suggests.
                if (enemyPos.z < 0)
                {
                    down = true;
                }
                else
                {
                    down = false;
                }

                // The unit projects to the left of the screen. This column splits by projected y:
                // above, within, or otherwise (at or below 0, or exactly screenHeight), and the
                // above and below cases split again by down.
                if (enemyPos.x < 0)
                {
                    //三区
                    if (enemyPos.y > screenHeight)
                    {
                        // Not mirrored: the line is tested against the left edge, x = 0.
                        if (!down)
                        {
                            // Despite its name, xPos holds a y value: the height at which the
                            // user-to-unit line crosses the left edge. Above screenHeight the line
                            // leaves through the top first, below 0 through the bottom, and
                            // otherwise through the left edge itself.
                            float xPos = GetEnemyInScreenY(0, enemyPos, centerPos);
                            // Example on a 1280x720 screen: center (640,360), enemy (-200,900).
                            // The slope is 540/-840 and the intercept about 771.4, so xPos is
                            // 771.4 > 720 and the top edge is used. GetEnemyInScreenX(720) gives
                            // (720 - 771.4) * (-840/540) = 80, placing the arrow at (80,720).
                            if (xPos > screenHeight) //超出右上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                // The screen point becomes a world point through the UI camera,
                                // with the unit's screen depth as distance; the next line then
                                // sets the arrow's world z to 0 whatever depth was used.
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                // Subtracting half of local y leaves it at half its value, pulling
                                // a top-edge arrow halfway toward this object's origin; for
                                // example, local y 300 becomes 150.
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                // Rotations set inside the branches last only when the final angle
                                // at the end of the loop is NaN; otherwise the last lines
                                // overwrite them.
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else if (xPos < 0) //超出左上角
                            {
                                // The crossing lies below the screen, so the arrow goes on the
                                // bottom edge at the x where the line reaches y = 0.
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else  //在三区
                            {
                                // The crossing lies within the left edge's span, so the arrow sits
                                // on the left edge at height xPos.
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(0, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -180);
                            }
                        }
                        else //两区
                        {
                            // Mirrored: the same three-way test is made against the right edge, x
                            // = screenWidth, because a unit behind the camera projects to the
                            // wrong side.
                            float xPos = GetEnemyInScreenY(screenWidth, enemyPos, centerPos);
                            if (xPos > screenHeight) //超出右上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else if (xPos < 0) //超出左上角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else  //在二区
                            {
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(screenWidth, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                    }
                    else if (0 < enemyPos.y && enemyPos.y < screenHeight)
                    {
                        // Level with the screen but off to the left: the arrow goes on the left
                        // edge where the line meets x = 0; here yPos is a y value from
                        // GetEnemyInScreenY.
                        float yPos = GetEnemyInScreenY(0, enemyPos, centerPos);
                        m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(0, yPos, enemyPos.z));
                        m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                        // Halving local x pulls the arrow halfway toward this object's origin
                        // before the clamp just after limits it to a quarter of the screen width.
                        m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x / 2, 0, 0);

                        // For example, on a 1280-wide screen local x is held within -320 to 320.
                        if (m_listEnemyScreenObj[i].transform.localPosition.x > screenWidth / 4)
                        {
                            m_listEnemyScreenObj[i].transform.localPosition = new Vector3(screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                        }
                        else if (m_listEnemyScreenObj[i].transform.localPosition.x < -screenWidth / 4)
                        {
                            m_listEnemyScreenObj[i].transform.localPosition = new Vector3(-screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                        }

                        if (!m_listEnemyScreenObj[i].activeSelf)
                        {
                            m_listEnemyScreenObj[i].SetActive(true);
                        }
                        m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -180);

                    }
                    else //在四区
                    {
                        // Here enemyPos.y is at or below 0, or exactly screenHeight; the case that
                        // is not mirrored is again tested against the left edge.
                        if (!down)
                        {
                            float xPos = GetEnemyInScreenY(0, enemyPos, centerPos);
                            if (xPos < 0) //超出左下角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                                // Any local x beyond a quarter of the width, on either side, is
                                // set to the negative limit, which keeps this arrow on the left
                                // half.
                                if (Math.Abs(m_listEnemyScreenObj[i].transform.localPosition.x) > screenWidth / 4)
                                {
                                    m_listEnemyScreenObj[i].transform.localPosition = new Vector3(-screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                                }
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else if (xPos > screenHeight) //超出左上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else  //在四区
                            {
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(0, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                // Both local coordinates are halved here; for example, (-500, 200)
                                // becomes (-250, 100).
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x / 2, 0, 0);
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -180);
                            }
                        }
                        else //一区
                        {
                            // Mirrored: tested against the right edge, as in the mirrored case
                            // above the screen.
                            float xPos = GetEnemyInScreenY(screenWidth, enemyPos, centerPos);
                            if (xPos > screenHeight) //超出右上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else if (xPos < 0) //超出右下角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else  //在一区
                            {
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(screenWidth, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                    }
                }
                else if (enemyPos.x > screenWidth)
                {
                    //一区
                    if (enemyPos.y > screenHeight)
                    {
                        // Right of and above the screen, not mirrored: the right edge, x =
                        // screenWidth, is tried first, falling back to the top or bottom edge when
                        // the crossing height is out of range.
                        if (!down)
                        {
                            float xPos = GetEnemyInScreenY(screenWidth, enemyPos, centerPos);
                            if (xPos > screenHeight) //超出右上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else if (xPos < 0) //超出右下角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else  //在一区
                            {
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(screenWidth, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                        else //四区
                        {
                            // Mirrored: the opposite, left edge is tested instead.
                            float xPos = GetEnemyInScreenY(0, enemyPos, centerPos);
                            if (xPos < 0) //超出左下角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else if (xPos > screenHeight) //超出左上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else  //在四区
                            {
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(0, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -180);
                            }
                        }
                    }
                    else if (0 < enemyPos.y && enemyPos.y < screenHeight)
                    {
                        // Level with the screen but off to the right: the arrow goes on the right
                        // edge at the height where the line meets x = screenWidth. Local x is then
                        // halved and local y clamped to a quarter of the screen height, for
                        // example to -180..180 on a 720-high screen.
                        float yPos = GetEnemyInScreenY(screenWidth, enemyPos, centerPos);
                        m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(screenWidth, yPos, enemyPos.z));
                        m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                        m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x / 2, 0, 0);

                        if (m_listEnemyScreenObj[i].transform.localPosition.y > screenHeight / 4)
                        {
                            m_listEnemyScreenObj[i].transform.localPosition = new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x, screenHeight / 4, 0);
                        }
                        else if (m_listEnemyScreenObj[i].transform.localPosition.y < -screenHeight / 4)
                        {
                            m_listEnemyScreenObj[i].transform.localPosition = new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x, -screenHeight / 4, 0);
                        }

                        if (!m_listEnemyScreenObj[i].activeSelf)
                        {
                            m_listEnemyScreenObj[i].SetActive(true);
                        }
                        m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                    else//四区
                    {
                        // Right column with y at or below 0, or exactly screenHeight, not
                        // mirrored: the right edge is tested first.
                        if (!down)
                        {
                            float xPos = GetEnemyInScreenY(screenWidth, enemyPos, centerPos);
                            if (xPos < 0) //超出右下角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                // Bottom-edge arrows here get both local coordinates halved, as in
                                // the matching case of the left column.
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x / 2, 0, 0);
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else if (xPos > screenHeight) //超出右上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else  //在四区
                            {
                                // Right-edge placement in this branch also halves both local
                                // coordinates, unlike the matching case above the screen.
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(screenWidth, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x / 2, 0, 0);
                                m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 0);
                            }
                        }
                        else //二区
                        {
                            // Mirrored: the left edge is tested instead of the right.
                            float xPos = GetEnemyInScreenY(0, enemyPos, centerPos);
                            if (xPos < 0) //超出左下角
                            {
                                float yPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, 0, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                            }
                            else if (xPos > screenHeight) //超出右上角
                            {
                                float yPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(yPos, screenHeight, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                            }
                            else  //在二区
                            {
                                m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(0, xPos, enemyPos.z));
                                m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                                if (!m_listEnemyScreenObj[i].activeSelf)
                                {
                                    m_listEnemyScreenObj[i].SetActive(true);
                                }
                                m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -180);
                            }
                        }
                    }
                }
                else if (enemyPos.y > screenHeight)
                {
                    // Within the screen's width but above it: the arrow goes on the top edge at
                    // the x where the line reaches screenHeight, and then its local y is halved.
                    if (!down)  //一区
                    {
                        float xPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                        m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(xPos, screenHeight, enemyPos.z));
                        m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                        m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                        if (!m_listEnemyScreenObj[i].activeSelf)
                        {
                            m_listEnemyScreenObj[i].SetActive(true);
                        }
                        m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                    }
                    else //四区
                    {
                        // Mirrored: the unit projects above the screen but is behind the camera,
                        // so the arrow goes on the bottom edge where the line reaches y = 0.
                        float xPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                        m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(xPos, 0, enemyPos.z));
                        m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                        if (!m_listEnemyScreenObj[i].activeSelf)
                        {
                            m_listEnemyScreenObj[i].SetActive(true);
                        }
                        m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                    }
                }
                else if (0 < enemyPos.y && enemyPos.y < screenHeight)
                {
                    // On-screen unit: the arrow is hidden but stays in both lists, and the clamps
                    // and rotation below still run on it.
                    if (m_listEnemyScreenObj[i].activeSelf)
                    {
                        m_listEnemyScreenObj[i].SetActive(false);
                    }
                }
                else
                {
                    // Within the width but below the screen, or exactly at screenHeight, not
                    // mirrored: the arrow goes on the bottom edge at the x where the line reaches
                    // 0, with local y halved and local x clamped.
                    if (!down) //二区
                    {
                        float xPos = GetEnemyInScreenX(0, enemyPos, centerPos);
                        m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(xPos, 0, enemyPos.z));
                        m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                        m_listEnemyScreenObj[i].transform.localPosition -= new Vector3(0, m_listEnemyScreenObj[i].transform.localPosition.y / 2, 0);
                        if (m_listEnemyScreenObj[i].transform.localPosition.x > screenWidth / 4)
                        {
                            m_listEnemyScreenObj[i].transform.localPosition = new Vector3(screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                        }
                        else if (m_listEnemyScreenObj[i].transform.localPosition.x < -screenWidth / 4)
                        {
                            m_listEnemyScreenObj[i].transform.localPosition = new Vector3(-screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                        }
                        if (!m_listEnemyScreenObj[i].activeSelf)
                        {
                            m_listEnemyScreenObj[i].SetActive(true);
                        }
                        m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, -90);
                    }
                    else //三区
                    {
                        // Mirrored: the top edge is used instead of the bottom.
                        float xPos = GetEnemyInScreenX(screenHeight, enemyPos, centerPos);
                        m_listEnemyScreenObj[i].transform.position = GetUICamera().ScreenToWorldPoint(new Vector3(xPos, screenHeight, enemyPos.z));
                        m_listEnemyScreenObj[i].transform.position -= new Vector3(0, 0, m_listEnemyScreenObj[i].transform.position.z);
                        if (!m_listEnemyScreenObj[i].activeSelf)
                        {
                            m_listEnemyScreenObj[i].SetActive(true);
                        }
                        m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                    }
                }

                // Final clamps for every path: local y stays within a quarter of the screen height
                // and local x within a quarter of the width, for example ±180 and ±320 on
                // 1280x720. When a clamp applies, local z is also set to 0.
                if (m_listEnemyScreenObj[i].transform.localPosition.y > screenHeight / 4)
                {
                    m_listEnemyScreenObj[i].transform.localPosition = new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x, screenHeight / 4, 0);
                }
                else if (m_listEnemyScreenObj[i].transform.localPosition.y < -screenHeight / 4)
                {
                    m_listEnemyScreenObj[i].transform.localPosition = new Vector3(m_listEnemyScreenObj[i].transform.localPosition.x, -screenHeight / 4, 0);
                }

                if (m_listEnemyScreenObj[i].transform.localPosition.x > screenWidth / 4)
                {
                    m_listEnemyScreenObj[i].transform.localPosition = new Vector3(screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                }
                else if (m_listEnemyScreenObj[i].transform.localPosition.x < -screenWidth / 4)
                {
                    m_listEnemyScreenObj[i].transform.localPosition = new Vector3(-screenWidth / 4, m_listEnemyScreenObj[i].transform.localPosition.y, 0);
                }

                // Final turn from the world-space direction; with the numbers worked above, offset
                // (1,0,1) gives 90 degrees about z.
                float dic = angle + angleCorr;
                // NaN arises when the offset's x and z are both zero, for example a unit standing
                // on the user's spot; the branch rotation set above is then kept.
                if (!float.IsNaN(dic))
                {
                    m_listEnemyScreenObj[i].transform.localEulerAngles = new Vector3(0, 0, dic);
                }
            }
        }
    }
}
