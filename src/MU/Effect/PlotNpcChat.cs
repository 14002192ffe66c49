/*
 * A plot event that, outside debug mode, turns a task's plot description into NPC dialogue data,
 * places an NPC holder at the configured NPC grid position, and moves the camera path onto it. It
 * also initializes the camera's transform and bezier components and loads the NPC model
 * asynchronously. F_Init fills m_ChatInfo, and F_Play passes it with the current time and plot
 * root to PlotFunction.F_NpcChat, so F_Play relies on F_Init having run. m_bLoad is cleared before
 * the asset request and set again in its callback.
 */
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Tool;
using System;
using UnityEngine;

namespace MU.Effect {
	public class PlotNpcChat : IPlotEvent {
		#region Field
		[SerializeField]
		private GameObject m_CameraPath = null;
		[SerializeField]
		private NpcChatType m_ChatType;
		[SerializeField]
		private Int32 m_iTaskId = 0;
		[SerializeField]
		private Int32 m_iNpcId = 0;

		/// <summary>
		/// Created once per instance and refilled on each F_Init; the holder object is only created
		/// when missing, so repeated inits reuse one holder.
		/// </summary>
		private NpcChatInfo m_ChatInfo = new NpcChatInfo ( );
		#endregion

		#region Property
		public override PlotType V_PlotType {
			get { return PlotType.Plot_NpcChat; }
		}
		#endregion

		#region Function
		public override void F_Init ( ) {
			if ( v_DebugMode == false ) {
				// 创建父亲节点
				if ( m_ChatInfo.v_NpcParent == null ) {
					// Parented under this plot object with an identity local transform; its world
					// position and rotation are overwritten later from the NPC config.
					m_ChatInfo.v_NpcParent = new GameObject ( "NpcParent" );
					m_ChatInfo.v_NpcParent.transform.parent = this.gameObject.transform;
					m_ChatInfo.v_NpcParent.transform.localPosition = Vector3.zero;
					m_ChatInfo.v_NpcParent.transform.localRotation = Quaternion.identity;
					m_ChatInfo.v_NpcParent.transform.localScale = Vector3.one;
				}

				// 设置NPC对话
				CTaskMain xTaskData = DBMgr.GetInstance ( ).V_TaskConfigDB.F_GetMainTaskInfoById ( m_iTaskId );
				// An empty description leaves the dialogue arrays untouched, null on a first init.
				if ( string.IsNullOrEmpty ( xTaskData.q_plot_desc ) == false ) {
					// Each ';' segment is one dialogue line, and every array is sized to the
					// segment count, so a trailing ';' adds an empty segment that fails the field
					// check.
					String[] mChatStrList = xTaskData.q_plot_desc.Split ( ';' );
					m_ChatInfo.v_LeftList = new bool[mChatStrList.Length];
					m_ChatInfo.v_NameList = new String[mChatStrList.Length];
					m_ChatInfo.v_ChatList = new String[mChatStrList.Length];
					m_ChatInfo.v_SoundList = new String[mChatStrList.Length];
					m_ChatInfo.v_NameColorList = new String[mChatStrList.Length];
					m_ChatInfo.v_FlipList = new Boolean[mChatStrList.Length];
					// The seventh field is an icon name for Icon chats and a time in every other
					// chat type, so only one of the two arrays is allocated.
					if ( m_ChatType == NpcChatType.Icon ) {
						m_ChatInfo.v_IconList = new String[mChatStrList.Length];
					} else {
						m_ChatInfo.v_TimeList = new Single[mChatStrList.Length];
					}
					// 遍历对话列表
					for ( Int32 i = 0; i < mChatStrList.Length; i++ ) {
						String[] mStrList = mChatStrList[i].Split ( '_' );
						// A segment without exactly seven '_' fields is logged and keeps default
						// entries at its index. For example, "1_A_Hi_s1_2_0_3.5" gives left true,
						// name A, chat Hi, sound s1, colour 2, flip false and time 3.5.
						if ( mStrList.Length == 7 ) {
							// Int32.Parse throws on a non-numeric field, which aborts the rest of
							// F_Init.
							m_ChatInfo.v_LeftList[i] = ( Int32.Parse ( mStrList[0] ) > 0 ) ? true : false;
							m_ChatInfo.v_NameList[i] = mStrList[1];
							m_ChatInfo.v_ChatList[i] = mStrList[2];
							m_ChatInfo.v_SoundList[i] = mStrList[3];
							Int32 mColorId = Int32.Parse ( mStrList[4] );
							m_ChatInfo.v_NameColorList[i] = PlotRoot.GetPlotColor ( ( PlotColorType ) mColorId );
							m_ChatInfo.v_FlipList[i] = ( Int32.Parse ( mStrList[5] ) > 0 ) ? true : false;
							if ( m_ChatType == NpcChatType.Icon ) {
								m_ChatInfo.v_IconList[i] = mStrList[6];
							} else {
								// Single.Parse uses the invariant culture, so a decimal written
								// as "1.5" reads the same on every machine.
								m_ChatInfo.v_TimeList[i] = Single.Parse ( mStrList[6], System.Globalization.CultureInfo.InvariantCulture );
							}
						} else {
							Debuger.LogError ( "任务剧情对话配置有问题" );
						}
					}
				}

				// 设置Npc位置信息
				CNpc xNpcData = DBMgr.GetInstance ( ).V_NpcConfigDB.F_GetNpc ( m_iNpcId );
				Vector2 mGridPos = new Vector2 ( xNpcData.q_x, xNpcData.q_y );
				Vector3 mWorldPos = EntityPos.F_Grid2World ( mGridPos );
				// The grid position is converted to world space and then adjusted in height by the
				// collision motor.
				mWorldPos = MU.Entity.Motor.CollisionMotor.F_UpdateHeight ( mWorldPos );
				m_ChatInfo.v_NpcParent.transform.position = mWorldPos;
				m_ChatInfo.v_NpcParent.transform.rotation = Quaternion.Euler ( new Vector3 ( xNpcData.q_direction_x,
					xNpcData.q_direction_y, xNpcData.q_direction_z ) );

				//  更改剪头针的位置
				if ( m_CameraPath != null ) {
					// The camera path takes the NPC holder's world pose.
					m_CameraPath.transform.position = m_ChatInfo.v_NpcParent.transform.position;
					m_CameraPath.transform.rotation = m_ChatInfo.v_NpcParent.transform.rotation;
				}

				// 初始化摄像机轨迹点
				if ( V_PlotRoot != null ) {
					GameObject mPlotCamera = V_PlotRoot.v_PlotCamera;
					if ( mPlotCamera != null ) {
						// Every PlotTransform and PlotBezier on the plot camera is initialized
						// after the camera path has been moved.
						PlotTransform[] mTransformList = mPlotCamera.GetComponents<PlotTransform> ( );
						PlotBezier[] mPathList = mPlotCamera.GetComponents<PlotBezier> ( );
						if ( mTransformList != null && mTransformList.Length > 0 ) {
							for ( Int32 i = 0; i < mTransformList.Length; i++ ) {
								if ( mTransformList[i] != null ) {
									mTransformList[i].F_Init ( );
								}
							}
						}
						if ( mPathList != null && mPathList.Length > 0 ) {
							for ( Int32 i = 0; i < mPathList.Length; i++ ) {
								if ( mPathList[i] != null ) {
									mPathList[i].F_Init ( );
								}
							}
						}
					} else {
						Debuger.LogError ( "PlotNpcChat初始化失败,PlotCamera为空!" );
					}
				} else {
					Debuger.LogError ( "PlotNpcChat初始化失败,PlotRoot为空!" );
				}

				// 加载Npc资源
				m_bLoad = false;
				String mPath = PathHelper.GetInstance ( ).F_GetResPath ( EM_ResPathStyle.Npc, xNpcData.q_resource );
				Core.Asset.AssetManager.GetInstance ( ).F_GetAsset ( mPath, delegate ( UnityEngine.Object Obj ) {
					if ( Obj != null ) {
						GameObject mOgj = Obj as GameObject;
						mOgj.transform.parent = m_ChatInfo.v_NpcParent.transform;
						mOgj.transform.localPosition = Vector3.zero;
						mOgj.transform.localRotation = Quaternion.identity;
						mOgj.transform.localScale = Vector3.one;
						// Moves the loaded model onto the "Plot" layer.
						PlotFunction.F_PlotChangeLayer ( mOgj, "Plot" );
					}
					// Set even when Obj is null, so it marks the request as finished, not as
					// successful.
					m_bLoad = true;
				}, true );
			}
		}

		public override void F_Play ( ) {
			base.F_Play ( );
			// 设置镜头播放
			if ( v_DebugMode == false ) {
				// base.F_Play runs in both modes, but the dialogue only starts outside debug mode.
				PlotFunction.F_NpcChat ( v_DebugMode, m_CurTime, m_PlotRoot, m_ChatType, m_ChatInfo );
			}
		}

		public override void F_Stop ( ) {
			base.F_Stop ( );
		}
		#endregion
	}
}
