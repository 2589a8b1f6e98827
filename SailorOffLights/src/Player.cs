/*
 * Models the player character, which walks on its own, changes direction when the light checkbox
 * changes state, and reacts to walls, dark borders, screen limits and triangle obstacles. The
 * constructor loads two texture sets for each animation and divides each sprite sheet into frame
 * rectangles. Each frame the caller runs Update, which rebuilds the colliders, advances animation
 * frames and the collide and mood timers, and UpdateState, which turns, moves and tests collisions
 * while isStart is true. The two methods share stateAnimation, animationNumber and isStop, so a
 * state set by one is timed or drawn by the other. Draw then picks the sheet from the light state
 * and the frame from the animation state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SailorOffLights
{
	/// <summary>
	/// Player entity.
	/// </summary>
	public class Player
	{
		/// <summary>
		/// Each animation has two textures; Draw indexes them with the light checkbox state cast to
		/// int, so that state picks which set is shown.
		/// </summary>
		Texture2D[] t2dIdle = new Texture2D[2];
		Texture2D[] t2dWalk = new Texture2D[2];
		Texture2D[] t2dSlip = new Texture2D[2];
		Texture2D[] t2dDrop = new Texture2D[2];
		Texture2D[] t2dMood = new Texture2D[2];
		Texture2D[] t2dWin = new Texture2D[2];
		Texture2D[] t2dHurt = new Texture2D[2];
		Texture2D[] t2dDizzy = new Texture2D[2];
		Texture2D[] t2dTrans = new Texture2D[2];
		Texture2D[] t2dCollide = new Texture2D[2];
		/// <summary>
		/// Holds 13 frame tables, one per animation, each indexed as [row, frame]. For Walk,
		/// Collide, Dizzy and Slip the row is the Direction cast to int. The others have a single
		/// row.
		/// </summary>
		Rectangle[][,] stateSourceRectangle;

		Vector2 position;
		Rectangle collider;
		/// <summary>
		/// Taller than collider and tested against walls in UpdateState. Update also reshapes it
		/// while the player is slipping or dizzy.
		/// </summary>
		Rectangle wallCollider;

		Direction direction;

		/// <summary>
		/// Current frame column. Each animation wraps it to its own frame count, so a state change
		/// must also bring it into the new table's range, or Draw indexes past the end.
		/// </summary>
		int animationNumber;
		public int AnimationNumber {
			get { return animationNumber; }
			set { this.animationNumber = value; }
		}

		/// <summary>
		/// Milliseconds since the last frame advance. Update resets it on each advance.
		/// </summary>
		int animationTime;
		int moveTime;
		int idleTime;
		/// <summary>
		/// Pixels moved per UpdateState call. UpdateState overwrites it on every call while
		/// started, so the value set in the constructor only lasts until the first such call.
		/// </summary>
		float speed;
		bool isStart;
		bool isSpeedUp;
		/// <summary>
		/// Counts Collide or Dizzy spells that ended on the 1500 ms timeout. On the sixth the
		/// player turns Angry and the count restarts.
		/// </summary>
		byte collideNumber;

		StateAnimation stateAnimation;


		/// <summary>
		/// The direction to take on the next turn to vertical or to horizontal. Each one flips
		/// after use, so turns alternate Up/Down and Right/Left.
		/// </summary>
		Direction nextVerticalDirection;
		Direction nextHorizontalDirection;


		/// <summary>
		/// Only the lower collider is exposed. wallCollider stays internal to the wall checks.
		/// </summary>
		public Rectangle Collider {
			get { return this.collider; }
		}

		/// <summary>
		/// Setting the position rebuilds both colliders. collider is the lower 160 units, used for
		/// dark borders; wallCollider is taller, starting 10 units below the top, and is used for
		/// walls. X and Y repeat the same offsets, so all three setters must be kept in sync.
		/// </summary>
		public Vector2 Position {
			get { return this.position; }
			set {
				this.position = value;
				this.collider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                              ( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
				this.wallCollider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                               ( int )( this.position.Y + 10 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 200 * GameSettings.SCREEN_SCALE_Y ) );
			}
		}

		public float X {
			get { return this.position.X; }
			set {
				this.position.X = value;
				this.collider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                              ( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
				this.wallCollider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                               ( int )( this.position.Y + 10 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 200 * GameSettings.SCREEN_SCALE_Y ) );
			}
		}

		public float Y {
			get { return this.position.Y; }
			set {
				this.position.Y = value;
				this.collider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                              ( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
				this.wallCollider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                               ( int )( this.position.Y + 10 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 200 * GameSettings.SCREEN_SCALE_Y ) );
			}
		}

		public Direction Direction {
			get { return this.direction; }
			set { this.direction = value; }
		}

		public int MoveTime {
			get { return moveTime; }
			set { this.moveTime = value; }
		}

		public float Speed {
			get { return speed; }
			set { speed = value; }
		}

		public bool IsStart {
			get { return isStart; }
			set { isStart = value; }
		}

		public bool IsSpeedUp {
			get { return this.isSpeedUp; }
			set { this.isSpeedUp = value; }
		}

		public int IdleTime {
			get { return this.idleTime; }
			set { this.idleTime = value; }
		}

		public StateAnimation StateAnimation {
			get { return this.stateAnimation; }
			set { this.stateAnimation = value; }
		}

		public byte CollideNumber {
			get { return this.collideNumber; }
			set { this.collideNumber = value; }
		}

		/// <summary>
		/// When true, UpdateState does not move the player. It is set while colliding, hurt or in a
		/// mood, and cleared when those end.
		/// </summary>
		bool isStop;
		/// <summary>
		/// Chooses the wall reaction. False gives Collide, and true gives Dizzy plus a 64-unit push
		/// back.
		/// </summary>
		bool walkOrSlip;
		bool isSlip;
		/// <summary>
		/// Set when the Hurt animation finishes. Draw then draws nothing.
		/// </summary>
		bool isDie;
		bool isHurt;
		public bool IsStop {
			get { return this.isStop; }
			set { this.isStop = value; }
		}

		public bool WalkOrSlip {
			get { return this.walkOrSlip; }
			set { this.walkOrSlip = value; }
		}
		public bool IsSlip {
			get { return this.isSlip; }
			set { this.isSlip = value; }
		}
		public bool IsDie {
			get { return this.isDie; }
			set { this.isDie = value; }
		}
		public bool IsHurt {
			get { return this.isHurt; }
			set { this.isHurt = value; }
		}




		/// <summary>
		/// Grows while the player is held in Collide or Dizzy and decays in other states. 200 ms of
		/// continuous walking clears it.
		/// </summary>
		int stuckTimer;
		/// <summary>
		/// Milliseconds spent in Walk or Slip since the last Collide/Dizzy frame, which resets it
		/// to 0.
		/// </summary>
		int walkTime;
		byte touchNumber;

		public int StuckTime {
			get { return stuckTimer; }
			set { stuckTimer = 0; }
		}

		/// <summary>
		/// Speech-bubble sheet drawn above the player in the Cool state, split into two halves by
		/// talkSR.
		/// </summary>
		Texture2D t2dTalk;
		Rectangle[] talkSR;
		int moodTime;
		public int MoodTime {
			get { return this.moodTime; }
			set { this.moodTime = value; }
		}

		public byte TouchNumber {
			get { return this.touchNumber; }
			set { this.touchNumber = value; }
		}

		/// <summary>
		/// True when the full 154x220 sprite box overlapped any border on the last UpdateState
		/// pass. It is a flag only and does not change the state.
		/// </summary>
		bool isCollision;
		Triangle playerTriangle;
		Vector2[] trianglePoint;
		public bool IsCollision {
			get { return isCollision; }
		}
		/// <summary>
		/// Milliseconds spent in the current Collide or Dizzy spell.
		/// </summary>
		int collideTime;




		/// <summary>
		/// Loads both texture sets, builds the frame tables from the sheet sizes, and sets the
		/// starting turn order (Up, then Right) and the Idle state. Every rectangle is measured
		/// from the index 0 texture, so each index 1 texture must share its layout.
		/// </summary>
		public Player()
		{
			t2dIdle[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/idle0");
			t2dWalk[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/walk0");
			t2dCollide[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/collide0");
			t2dDizzy[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/dizzy0");
			t2dSlip[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/slip0");
			t2dDrop[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/drop0");
			t2dMood[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/mood0");
			t2dWin[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/win0");
			t2dHurt[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/hurt0");
			t2dTrans[0] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/trans0");

			t2dIdle[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/idle1");
			t2dWalk[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/walk1");
			t2dCollide[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/collide1");
			t2dDizzy[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/dizzy1");
			t2dSlip[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/slip1");
			t2dDrop[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/drop1");
			t2dMood[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/mood1");
			t2dWin[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/win1");
			t2dHurt[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/hurt1");
			t2dTrans[1] = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/trans1");

			// Tables 0 to 12 are, in order: Idle, Walk, Collide, Dizzy, Slip, Hurt, Trans, Drop,
			// Angry, Cool, Happy, Win and Sleep. Draw uses these fixed indices.
			stateSourceRectangle = new Rectangle[13][,];
			stateSourceRectangle[0] = new Rectangle[1, 2] {
				{
					new Rectangle (0, 0, t2dIdle[0].Width / 5, t2dIdle[0].Height),
					new Rectangle (t2dIdle[0].Width / 5, 0, t2dIdle[0].Width / 5, t2dIdle[0].Height)
				}
			};

			// Rewrites the two Idle frames as columns 0 and 1 of the five-column idle sheet.
			// Length is 2 here because the table is 1x2.
			for (int i = 0; i < stateSourceRectangle[0].Length; i++) {
				stateSourceRectangle[0][0, i] = new Rectangle (t2dIdle[0].Width / 5 * i, 0, t2dIdle[0].Width / 5,
			                                     t2dIdle[0].Height);
			}


			// The walk sheet is a 4x4 grid with one row per direction. For example, a 512x1024
			// sheet gives 128x256 frames, and frame [2,3] starts at (384, 512).
			stateSourceRectangle[1] = new Rectangle[4, 4] {
				{
					new Rectangle (0, 0, t2dWalk[0].Width / 4, t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4, 0,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 2, 0,
					               t2dWalk[0].Width / 4, t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 3, 0,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4)
				},
				{
					new Rectangle (0, t2dWalk[0].Height / 4, t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4, t2dWalk[0].Height / 4,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 2, t2dWalk[0].Height / 4,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 3, t2dWalk[0].Height / 4,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4)
				},
				{
					new Rectangle (0, t2dWalk[0].Height / 4 * 2,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4, t2dWalk[0].Height / 4 * 2,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 2,
					               t2dWalk[0].Height / 4 * 2, t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 3,
					               t2dWalk[0].Height / 4 * 2, t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4)
				},
				{
					new Rectangle (0, t2dWalk[0].Height / 4 * 3,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4, t2dWalk[0].Height / 4 * 3,
					               t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 2,
					               t2dWalk[0].Height / 4 * 3, t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4),
					new Rectangle (t2dWalk[0].Width / 4 * 3,
					               t2dWalk[0].Height / 4 * 3, t2dWalk[0].Width / 4,
					               t2dWalk[0].Height / 4)
				}
			};

			// Collide sheet, 2 columns by 4 direction rows. This is why every change to Collide
			// caps animationNumber at 1.
			stateSourceRectangle[2] = new Rectangle[4, 2] {
				{
					new Rectangle (0, 0, t2dCollide[0].Width / 2, t2dCollide[0].Height / 4),
					new Rectangle (t2dCollide[0].Width / 2, 0, t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4)
				},
				{
					new Rectangle (0, t2dCollide[0].Height / 4, t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4),
					new Rectangle (t2dCollide[0].Width / 2, t2dCollide[0].Height / 4,
					               t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4)
				},
				{
					new Rectangle (0, t2dCollide[0].Height / 4 * 2,
					               t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4),
					new Rectangle (t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4 * 2, t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4)
				},
				{
					new Rectangle (0, t2dCollide[0].Height / 4 * 3,
					               t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4),
					new Rectangle (t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4 * 3,
					               t2dCollide[0].Width / 2,
					               t2dCollide[0].Height / 4)
				}
			};

			stateSourceRectangle[3] = new Rectangle[4, 4] {
				{
					new Rectangle (0, 0, t2dDizzy[0].Width / 4, t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4, 0, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 2, 0,
					               t2dDizzy[0].Width / 4, t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 3, 0,
					               t2dDizzy[0].Width / 4, t2dDizzy[0].Height / 4)
				},
				{
					new Rectangle (0, t2dDizzy[0].Height / 4, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4, t2dDizzy[0].Height / 4,
					               t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 2,
					               t2dDizzy[0].Height / 4, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 3,
					               t2dDizzy[0].Height / 4, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4)
				},
				{
					new Rectangle (0, t2dDizzy[0].Height / 4 * 2,
					               t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4 * 2, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 2,
					               t2dDizzy[0].Height / 4 * 2, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 3,
					               t2dDizzy[0].Height / 4 * 2, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4)
				},
				{
					new Rectangle (0, t2dDizzy[0].Height / 4 * 3,
					               t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4 * 3,
					               t2dDizzy[0].Width / 4, t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 2,
					               t2dDizzy[0].Height / 4 * 3, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4),
					new Rectangle (t2dDizzy[0].Width / 4 * 3,
					               t2dDizzy[0].Height / 4 * 3, t2dDizzy[0].Width / 4,
					               t2dDizzy[0].Height / 4)
				}
			};

			stateSourceRectangle[4] = new Rectangle[4, 2] {
				{
					new Rectangle (0, 0, t2dSlip[0].Width / 2, t2dSlip[0].Height / 4),
					new Rectangle (t2dSlip[0].Width / 2, 0, t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4)
				},
				{
					new Rectangle (0, t2dSlip[0].Height / 4, t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4),
					new Rectangle (t2dSlip[0].Width / 2, t2dSlip[0].Height / 4,
					               t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4)
				},
				{
					new Rectangle (0, t2dSlip[0].Height / 4 * 2, t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4),
					new Rectangle (t2dSlip[0].Width / 2, t2dSlip[0].Height / 4 * 2,
					               t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4)
				},
				{
					new Rectangle (0, t2dSlip[0].Height / 4 * 3, t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4),
					new Rectangle (t2dSlip[0].Width / 2, t2dSlip[0].Height / 4 * 3,
					               t2dSlip[0].Width / 2,
					               t2dSlip[0].Height / 4)
				}
			};

			// Hurt, a single row of four frames. Update sets isDie after the last one.
			stateSourceRectangle[5] = new Rectangle[1, 4] {
				{
					new Rectangle (0, 0, t2dHurt[0].Width / 4, t2dHurt[0].Height), 
					new Rectangle (t2dHurt[0].Width / 4, 0, t2dHurt[0].Width / 4,
					               t2dHurt[0].Height),
					new Rectangle (t2dHurt[0].Width / 4 * 2, 0, t2dHurt[0].Width / 4,
					               t2dHurt[0].Height),
					new Rectangle (t2dHurt[0].Width / 4 * 3, 0, t2dHurt[0].Width / 4,
					               t2dHurt[0].Height)
				}
			};

			// Trans, six frames in one row. After the last one Update switches to Walk.
			stateSourceRectangle[6] = new Rectangle[1, 6] {
				{
					new Rectangle (0, 0, t2dTrans[0].Width / 6, t2dTrans[0].Height),
					new Rectangle (t2dTrans[0].Width / 6, 0, t2dTrans[0].Width / 6,
					               t2dTrans[0].Height),
					new Rectangle (t2dTrans[0].Width / 6 * 2, 0, t2dTrans[0].Width / 6,
					               t2dTrans[0].Height),
					new Rectangle (t2dTrans[0].Width / 6 * 3, 0, t2dTrans[0].Width / 6,
					               t2dTrans[0].Height),
					new Rectangle (t2dTrans[0].Width / 6 * 4, 0, t2dTrans[0].Width / 6,
					               t2dTrans[0].Height),
					new Rectangle (t2dTrans[0].Width / 6 * 5, 0, t2dTrans[0].Width / 6,
					               t2dTrans[0].Height)
				}
			};

			stateSourceRectangle[7] = new Rectangle[1, 2] {
				{
					new Rectangle (0, 0, t2dDrop[0].Width / 2, t2dDrop[0].Height),
					new Rectangle (t2dDrop[0].Width / 2, 0, t2dDrop[0].Width / 2,
					               t2dDrop[0].Height)
				}
			};

			// The mood sheet has 2 columns and 3 rows. Tables 8, 9 and 10 take rows 0, 1 and 2 for
			// Angry, Cool and Happy.
			stateSourceRectangle[8] = new Rectangle[1, 2] {
				{
					new Rectangle (0, 0, t2dMood[0].Width / 2, t2dMood[0].Height / 3),
					new Rectangle (t2dMood[0].Width / 2, 0, t2dMood[0].Width / 2,
					               t2dMood[0].Height / 3)
				}
			};

			stateSourceRectangle[9] = new Rectangle[1, 2] {
				{
					new Rectangle (0, t2dMood[0].Height / 3, t2dMood[0].Width / 2,
					               t2dMood[0].Height / 3),
					new Rectangle (t2dMood[0].Width / 2, t2dMood[0].Height / 3,
					               t2dMood[0].Width / 2,
					               t2dMood[0].Height / 3)
				}
			};

			stateSourceRectangle[10] = new Rectangle[1, 2] {
				{
					new Rectangle (0, t2dMood[0].Height / 3 * 2, t2dMood[0].Width / 2,
					               t2dMood[0].Height / 3),
					new Rectangle (t2dMood[0].Width / 2, t2dMood[0].Height / 3 * 2,
					               t2dMood[0].Width / 2,
					               t2dMood[0].Height / 3)
				}
			};

			stateSourceRectangle[11] = new Rectangle[1, 2] {
				{
					new Rectangle (0, 0, t2dWin[0].Width / 2, t2dWin[0].Height),
					new Rectangle (t2dWin[0].Width / 2, 0, t2dWin[0].Width / 2,
					               t2dWin[0].Height)
				}
			};

			// Sleep reuses the idle sheet, columns 2 to 4. The loop below rebuilds the same three
			// rectangles from i + 2.
			stateSourceRectangle[12] = new Rectangle[1, 3] {
				{
					new Rectangle (t2dIdle[0].Width / 5 * 2, 0, t2dIdle[0].Width / 5,
					               t2dIdle[0].Height),
					new Rectangle (t2dIdle[0].Width / 5 * 3, 0, t2dIdle[0].Width / 5,
					               t2dIdle[0].Height),
					new Rectangle (t2dIdle[0].Width / 5 * 4, 0, t2dIdle[0].Width / 5,
					               t2dIdle[0].Height)
				}
			};


			for (int i = 0; i < stateSourceRectangle[12].Length; i++) {
				stateSourceRectangle[12][0, i] = new Rectangle (t2dIdle[0].Width / 5 * (i + 2), 0, t2dIdle[0].Width / 5,
				                                                t2dIdle[0].Height);
			}


			// Initial value only. UpdateState replaces it with 12 or 18 scaled units once started.
			speed = 30f / 90f;
			nextVerticalDirection = Direction.Up;
			nextHorizontalDirection = Direction.Right;
			isStart = false;
			stateAnimation = StateAnimation.Idle;
			trianglePoint = new Vector2[3];

			// Two bubble frames, each half the texture width. Cool's two-frame cycle indexes them
			// with animationNumber.
			t2dTalk = XUILibrary.XUIHelper.LoadTexture ("Texture/Player/coolTalk");
			talkSR = new Rectangle[2];
			for ( int i = 0; i < talkSR.Length; i++ ) {
				talkSR[i] = new Rectangle( t2dTalk.Width / 2 * i, 0, t2dTalk.Width / 2, t2dTalk.Height );
			}
		}



		/// <summary>
		/// Puts the player at the bottom centre facing down. It writes the position field and not
		/// the Position property, so the colliders stay stale until the next Update rebuilds them.
		/// </summary>
		public void Init()
		{
			// 77 is half the 154-unit sprite width used by the sprite box, and 220 is its height,
			// so the sprite is centred horizontally with its bottom edge on the screen's bottom.
			position = new Vector2 ((GameSettings.ScreenWidth / 2 - 77) * GameSettings.SCREEN_SCALE_X, (GameSettings.ScreenHeight - 220) * GameSettings.SCREEN_SCALE_Y);
			direction = Direction.Down;
		}


		/// <summary>
		/// Refreshes the colliders from the current position, advances the frame for the current
		/// animation, and runs the collide and mood timers. Some animation ends change state,
		/// direction or position here rather than in UpdateState.
		/// </summary>
		public void Update( GameTime gameTime )
		{
			// In normal states both boxes follow the standard offsets. Slip and Dizzy use shifted
			// boxes, because those sprites are drawn with a 48-pixel origin that moves them left.
			if ( stateAnimation != StateAnimation.Slip && stateAnimation != StateAnimation.Dizzy ) {
				this.collider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                              ( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
				this.wallCollider = new Rectangle( ( int )( this.position.X + 12 * GameSettings.SCREEN_SCALE_X ),
				                               ( int )( this.position.Y + 10 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 200 * GameSettings.SCREEN_SCALE_Y ) );
                
				// Facing down on any level but 14, the wall box grows from 200 to 220, so it
				// reaches position.Y + 230 scaled units. This catches walls slightly earlier when
				// heading down.
				if ( GameData.CurrentLevel != 14 ) {
					if ( direction == Direction.Down ) {
						this.wallCollider.Height = ( int )( 220 * GameSettings.SCREEN_SCALE_Y );
					}
				}
			} else {
				// When slipping or dizzy, both boxes are identical and start 40 units left of the
				// position. Up and Down keep the 130x160 shape, and Left and Right use a wider,
				// lower 160x110 box.
				switch ( direction ) {
					case Direction.Up:
						this.collider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
					                              ( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
						this.wallCollider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
							( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
						break;
					case Direction.Down:
						this.collider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
					                              ( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
						this.wallCollider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
							( int )( this.position.Y + 50 * GameSettings.SCREEN_SCALE_Y ), ( int )( 130 * GameSettings.SCREEN_SCALE_X ), ( int )( 160 * GameSettings.SCREEN_SCALE_Y ) );
						break;
					case Direction.Left:
						this.collider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
					                              ( int )( this.position.Y + 100 * GameSettings.SCREEN_SCALE_Y ), ( int )( 160 * GameSettings.SCREEN_SCALE_X ), ( int )( 110 * GameSettings.SCREEN_SCALE_Y ) );
						this.wallCollider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
							( int )( this.position.Y + 100 * GameSettings.SCREEN_SCALE_Y ), ( int )( 160 * GameSettings.SCREEN_SCALE_X ), ( int )( 110 * GameSettings.SCREEN_SCALE_Y ) );
						break;
					case Direction.Right:
						this.collider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
					                              ( int )( this.position.Y + 100 * GameSettings.SCREEN_SCALE_Y ), ( int )( 160 * GameSettings.SCREEN_SCALE_X ), ( int )( 110 * GameSettings.SCREEN_SCALE_Y ) );
						this.wallCollider = new Rectangle( ( int )( this.position.X - 40 * GameSettings.SCREEN_SCALE_X ),
							( int )( this.position.Y + 100 * GameSettings.SCREEN_SCALE_Y ), ( int )( 160 * GameSettings.SCREEN_SCALE_X ), ( int )( 110 * GameSettings.SCREEN_SCALE_Y ) );
						break;
				}
			}

			// Milliseconds, so frame timing follows real elapsed time, while movement in
			// UpdateState is a fixed step per call.
			animationTime += gameTime.ElapsedGameTime.Milliseconds;

			// Walk runs faster, at one frame per 128 ms over four frames. Because it zeroes
			// animationTime once past 128, the 200 ms branch below never fires while walking.
			if ( stateAnimation == StateAnimation.Walk ) {
				isStop = false;
				if ( animationTime > 128 ) {
					this.animationNumber++;
					animationTime = 0;
					if ( animationNumber > 3 ) {
						animationNumber = 0;
					}
				}
			}

			// All other animations step every 200 ms. Each case wraps at its own frame count: 2
			// for most, 4 for Dizzy and Hurt, 6 for Trans and 3 for Sleep.
			if ( animationTime > 200 ) {
				animationTime = 0;
				this.animationNumber++;
				switch ( stateAnimation ) {
					case StateAnimation.Idle:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					case StateAnimation.Collide:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					case StateAnimation.Dizzy:
						if ( animationNumber > 3 ) {
					                animationNumber = 0;
					             }
						break;
					case StateAnimation.Slip:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					// The fourth Hurt frame ends the animation for good. isDie hides the player in
					// Draw.
					case StateAnimation.Hurt:
						if ( animationNumber > 3 ) {
							animationNumber = 0;
							isDie = true;
							isHurt = false;
						}
						break;
					// Trans plays once through its six frames, then the player starts walking.
					case StateAnimation.Trans:
						if ( animationNumber > 5 ) {
							animationNumber = 0;
							isStop = false;
							stateAnimation = StateAnimation.Walk;
						}
						break;
					// When Drop finishes, the player is respawned at the bottom-centre start, 260
					// scaled units above the screen bottom and offset by tempRange, facing up as a
					// level starts.
					case StateAnimation.Drop:
						if ( animationNumber > 1 ) {
							animationNumber = 0;
							stateAnimation = StateAnimation.Walk;
							direction = Direction.Up;
							position = new Vector2( ( GameSettings.ScreenWidth / 2 - 77 ) * GameSettings.SCREEN_SCALE_X, ( GameSettings.ScreenHeight - 260 ) * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange );
							walkOrSlip = false;
							isSpeedUp = false;
						}
						break;
					case StateAnimation.Angry:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					case StateAnimation.Cool:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					case StateAnimation.Happy:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					case StateAnimation.Win:
						if ( animationNumber > 1 ) {
					                animationNumber = 0;
					             }
						break;
					// Sleep has three frames, so it wraps after index 2.
					case StateAnimation.Sleep:
						if ( animationNumber > 2 ) {
							animationNumber = 0;
						}
						break;
				}
			}
			//Mood
			if ( stateAnimation == StateAnimation.Collide || stateAnimation == StateAnimation.Dizzy ) {
				// The collide clock runs while stopped in Collide or Dizzy. walkTime is zeroed so
				// that a later walk must last 200 ms before stuckTimer is cleared.
				collideTime += gameTime.ElapsedGameTime.Milliseconds;
				walkTime = 0;
				// The stuck timer pauses while any of help modes 4, 5 or 6 is at Start.
				if ( GamePlay.helpMode[4] != HelpMode.Start && GamePlay.helpMode[5] != HelpMode.Start && GamePlay.helpMode[6] != HelpMode.Start ) {
					stuckTimer += gameTime.ElapsedGameTime.Milliseconds;
				}
				isStop = true;
				// While help mode 4 or 5 is at Start the spell never times out, so the player
				// stays stopped. Otherwise, after 1500 ms the player turns around via
				// HandlePlayerState and walks on.
				if ( GamePlay.helpMode[4] != HelpMode.Start && GamePlay.helpMode[5] != HelpMode.Start ) {
					if ( collideTime > 1500 ) {
						collideNumber++;
						collideTime = 0;
						isStop = false;
						stateAnimation = StateAnimation.Walk;
						walkOrSlip = false;
						HandlePlayerState();
						// Worked count: five timed-out spells leave collideNumber at 5, and the
						// sixth makes it 6. That replaces the Walk state set just above with Angry
						// and clears the counter.
						if ( collideNumber == 6 ) {
							stateAnimation = StateAnimation.Angry;
							collideNumber = 0;
							collideTime = 0;
						}
					}
				}
			} else {
				// The stuck timer decays toward 0 while the player is neither colliding nor in a
				// mood state, and it is clamped at 0 so it never goes negative.
				if ( stateAnimation != StateAnimation.Angry && stateAnimation != StateAnimation.Happy && stateAnimation != StateAnimation.Cool ) {
					if ( stuckTimer > 0 ) {
						stuckTimer -= gameTime.ElapsedGameTime.Milliseconds;
					}
					if ( stuckTimer < 0 ) {
						stuckTimer = 0;
					}
				}
			}

			// Mood states hold the player still unless help mode 6 is at Start. Angry and Cool
			// have no timer here, so only another state change ends them.
			if ( stateAnimation == StateAnimation.Angry || stateAnimation == StateAnimation.Cool || stateAnimation == StateAnimation.Happy ) {
				if ( GamePlay.helpMode[6] != HelpMode.Start ) {
					isStop = true;
				}
				// Happy ends by itself after 2000 ms and the player walks again.
				if ( stateAnimation == StateAnimation.Happy ) {
					moodTime += gameTime.ElapsedGameTime.Milliseconds;
					if ( moodTime > 2000 ) {
						moodTime = 0;
						isStop = false;
						stateAnimation = StateAnimation.Walk;
					}
				}
			}


		}


		/// <summary>
		/// Read by other code. Only Update and UpdateState change it.
		/// </summary>
		public int WalkTime {
			get { return walkTime; }
		}

		/// <summary>
		/// Runs only after isStart is set. It turns on the light state, moves one step, and then
		/// tests walls, dark borders, screen limits and, on two levels, triangles. Each test can
		/// replace stateAnimation, so a later test wins over an earlier one in the same call.
		/// </summary>
		public void UpdateState( XUILibrary.XUICheckBox.State lightState, GameTime gameTime )
		{
			if ( isStart ) {
				switch ( lightState ) {
					// The light going Enabled turns a horizontal walker vertical, and NotEnabled a
					// vertical walker horizontal. The next directions alternate on each turn.
					// Starting from Up and Right, the first two Enabled flips give Up, then Down.
					case XUILibrary.XUICheckBox.State.Enabled:
						if ( direction == Direction.Right || direction == Direction.Left ) {
							direction = nextVerticalDirection;
							if ( nextVerticalDirection == Direction.Up ) {
								nextVerticalDirection = Direction.Down;
							} else if ( nextVerticalDirection == Direction.Down ) {
								nextVerticalDirection = Direction.Up;
							}
						}
						break;
					// NotEnabled turns a vertical walker horizontal. From the initial Right, the
					// first two such turns give Right, then Left.
					case XUILibrary.XUICheckBox.State.NotEnabled:
						if ( direction == Direction.Down || direction == Direction.Up ) {
							direction = nextHorizontalDirection;
							if ( nextHorizontalDirection == Direction.Left ) {
								nextHorizontalDirection = Direction.Right;
							} else if ( nextHorizontalDirection == Direction.Right ) {
								nextHorizontalDirection = Direction.Left;
							}
						}
						break;
					default:
						break;
				}


				// The step size is in scaled screen units per call. At a scale of 1 the player
				// moves 12 units, or 18 when sped up.
				if ( isSpeedUp ) {
					speed = 18 * GameSettings.SCREEN_SCALE_X;
				} else {
					speed = 12 * GameSettings.SCREEN_SCALE_X;
				}

				// Movement is skipped while stopped, but the collision tests below still run on
				// the current position.
				if ( !isStop ) {
					switch ( direction ) {
						case Direction.Left:
							position.X -= speed;
							break;
						case Direction.Right:
							position.X += speed;
							break;
						case Direction.Up:
							position.Y -= speed;
							break;
						case Direction.Down:
							position.Y += speed;
							break;
						default:
							break;
					}
				}

				// Wall tests only run while walking or slipping, so a player already in Collide or
				// Dizzy is not tested again.
				if ( stateAnimation == StateAnimation.Walk || stateAnimation == StateAnimation.Slip ) {
					walkTime += gameTime.ElapsedGameTime.Milliseconds;
					// Once 200 ms of walking build up, the stuck timer is cleared.
					if ( walkTime >= 200 ) {
						stuckTimer = 0;
					}
					isCollision = false;
					foreach ( Border border in LevelData.Border ) {
						// Full sprite box at the current position. It only feeds isCollision and
						// is independent of wallCollider.
						Rectangle spriteBox = new Rectangle( ( int )position.X, ( int )position.Y, ( int )( 154 * GameSettings.SCREEN_SCALE_X ), ( int )( 220 * GameSettings.SCREEN_SCALE_Y ) );

						if ( spriteBox.Intersects( border.Area ) ) {
							isCollision = true;
						}

						// wallCollider is used as last rebuilt, by Update or by a Position, X or Y
						// setter, so it can lag behind the step just taken.
						if ( wallCollider.Intersects( border.Area ) ) {
							if ( !walkOrSlip ) {
								stateAnimation = StateAnimation.Collide;
								if ( animationNumber > 1 ) {
									animationNumber = 0;
								}
							} else {
								// A slipping player hitting a wall becomes Dizzy and is pushed 64
								// scaled units against its direction, through the Position setter
								// so the colliders follow.
								stateAnimation = StateAnimation.Dizzy;
								switch ( LevelData.Player.Direction ) {
									case Direction.Left:

										LevelData.Player.Position += new Vector2( 64 * GameSettings.SCREEN_SCALE_X, 0 );
										break;
									case Direction.Right:

										LevelData.Player.Position -= new Vector2( 64 * GameSettings.SCREEN_SCALE_X, 0 );
										break;
									case Direction.Up:

										LevelData.Player.Position += new Vector2( 0, 64 * GameSettings.SCREEN_SCALE_Y );
										break;
									case Direction.Down:

										LevelData.Player.Position -= new Vector2( 0, 64 * GameSettings.SCREEN_SCALE_Y );
										break;
								}
							}
							// Caps the frame at 1 so it stays inside the two-column Collide table.
							// Walk frames can reach 3. A hurt player keeps its frame so the Hurt
							// animation is not restarted.
							if ( !isHurt ) {
							if ( animationNumber > 1 ) {
								animationNumber = 0;
							}
							}
						}
					}
				}

				// Dark borders only act while the light state is Enabled. They hurt on levels 24 and
				// 30 and act as walls on level 25. The hurt sound plays once, because isStop is
				// set right after it and the IsStop check skips the sound on later frames.
				if ( LevelManager.boxLight.CurrentState == XUILibrary.XUICheckBox.State.Enabled ) {
					foreach ( Border darkBorder in LevelData.BorderDark ) {
						if ( collider.Intersects( darkBorder.Area ) ) {
							if ( GameData.CurrentLevel == 24 || GameData.CurrentLevel == 30 ) {
								if ( stateAnimation != StateAnimation.Hurt ) animationNumber = 0;
								LevelData.Player.StateAnimation = StateAnimation.Hurt;
								LevelData.Player.IsHurt = true;
								if ( !LevelData.Player.IsStop) {
									LevelData.seHurt.Play( GameSettings.SoundVolume, 0f, 0f );
									animationNumber = 0;

									isStop = true;
								}
							}

							if ( GameData.CurrentLevel == 25 ) {
								stateAnimation = StateAnimation.Collide;
								if ( animationNumber > 1 ) {
									animationNumber = 0;
								}
							}

						}
					}
				}

				// Screen-limit test, run after the border tests, so it can override their state.
				CheckSide();

				// Triangle obstacles are tested only on levels 14 and 20.
				if ( GameData.CurrentLevel == 14 || GameData.CurrentLevel == 20 ) {
					// The player is approximated by an upward triangle. Its apex is at the top
					// centre (+77, 0) and its base is the sprite's bottom edge, from +0 to +154
					// across at +220 down.
					trianglePoint[0] = new Vector2( position.X + 77 * GameSettings.SCREEN_SCALE_X, position.Y );
					trianglePoint[1] = new Vector2( position.X, position.Y + 220 * GameSettings.SCREEN_SCALE_Y );
					trianglePoint[2] = new Vector2( position.X + 154 * GameSettings.SCREEN_SCALE_X, position.Y + 220 * GameSettings.SCREEN_SCALE_Y );
					playerTriangle = new Triangle( trianglePoint );

					foreach ( Triangle triangle in LevelData.Triangle ) {
						if ( Triangle.BoundingTriangles( playerTriangle.TrianglePoints, triangle.TrianglePoints ) ) {
							stateAnimation = StateAnimation.Collide;
							if ( animationNumber > 1 ) {
								animationNumber = 0;
							}
						}
					}
				}

			}
		}

		/// <summary>
		/// Reverses the direction and steps 40 scaled units back from the obstacle through the
		/// Position setter, which also rebuilds the colliders. It then clears speed-up and restarts
		/// the frame count. Update calls it when a collide spell times out.
		/// </summary>
		void HandlePlayerState()
		{
			switch ( LevelData.Player.Direction ) {
				case Direction.Left:
					LevelData.Player.Direction = Direction.Right;
					LevelData.Player.Position += new Vector2( 40 * GameSettings.SCREEN_SCALE_X, 0 );
					break;
				case Direction.Right:
					LevelData.Player.Direction = Direction.Left;
					LevelData.Player.Position -= new Vector2( 40 * GameSettings.SCREEN_SCALE_X, 0 );
					break;
				case Direction.Up:
					LevelData.Player.Direction = Direction.Down;
					LevelData.Player.Position += new Vector2( 0, 40 * GameSettings.SCREEN_SCALE_Y );
					break;
				case Direction.Down:
					LevelData.Player.Direction = Direction.Up;
					LevelData.Player.Position -= new Vector2( 0, 40 * GameSettings.SCREEN_SCALE_Y );
					break;
			}
			isSpeedUp = false;
			animationNumber = 0;
		}

		/// <summary>
		/// Treats leaving the play area like hitting a wall: Collide when walking, Dizzy when
		/// slipping. Unlike a wall, there is no push back.
		/// </summary>
		void CheckSide()
		{
			// The limits apply to the top-left position. X must stay within 0 to 1382 scaled
			// units. Y must stay within tempRange to 1828 scaled units plus tempRange, so the
			// vertical band moves with tempRange.
			if ( LevelData.Player.X < 0 || LevelData.Player.X > 1382  * GameSettings.SCREEN_SCALE_X || LevelData.Player.Y < GameMain.tempRange || LevelData.Player.Y > 1828 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange ) {
				if ( !walkOrSlip ) {
					stateAnimation = StateAnimation.Collide;
				} else {
					stateAnimation = StateAnimation.Dizzy;
				}
				if ( animationNumber > 1 ) {
					animationNumber = 0;
				}
			}
		}

		/// <summary>
		/// Draws one frame of the current animation at twice the screen scale. The light state
		/// picks the texture set, and stateAnimation picks the frame table.
		/// </summary>
		public void Draw( SpriteBatch spriteBatch )
		{
			// After Hurt ends the player is no longer drawn, and nothing here clears isDie again.
			if ( !isDie ) {
				switch ( stateAnimation ) {
					case StateAnimation.Idle:
						// Idle and the other single-row animations always use row 0, and only
						// animationNumber selects the frame.
						spriteBatch.Draw( t2dIdle[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[0][0, animationNumber], Color.White, 0f,
						                 Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Walk:
						// The direction cast to int selects the row in the 4-row walk table, so
						// Direction values must stay in 0 to 3.
						spriteBatch.Draw( t2dWalk[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[1][( int )direction, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;

					case StateAnimation.Collide:
						spriteBatch.Draw( t2dCollide[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[2][( int )direction, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Dizzy:
						// Dizzy and Slip use an origin of (48, 0), which draws them left of the
						// position, matching the left-shifted colliders Update builds for these
						// states.
						spriteBatch.Draw( t2dDizzy[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[3][( int )direction, animationNumber],
						                 Color.White, 0f, new Vector2(48, 0), new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Slip:
						spriteBatch.Draw( t2dSlip[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[4][( int )direction, animationNumber],
						                 Color.White, 0f, new Vector2(48, 0), new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Hurt:
						spriteBatch.Draw( t2dHurt[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[5][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Trans:
						spriteBatch.Draw( t2dTrans[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[6][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Drop:
						spriteBatch.Draw( t2dDrop[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[7][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Angry:
						spriteBatch.Draw( t2dMood[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[8][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Cool:
						// The bubble is drawn first, 150 units left and 130 up from the player, so
						// the sprite is drawn over it. It shares animationNumber, which Cool wraps
						// at 1.
						GameSettings.Draw( spriteBatch, t2dTalk, position - new Vector2( 150 * GameSettings.SCREEN_SCALE_X, 130 * GameSettings.SCREEN_SCALE_Y ), talkSR[animationNumber], 2f );
						spriteBatch.Draw( t2dMood[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[9][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Happy:
						spriteBatch.Draw( t2dMood[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[10][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Win:
						spriteBatch.Draw( t2dWin[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[11][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;
					case StateAnimation.Sleep:
						spriteBatch.Draw( t2dIdle[(int)LevelManager.boxLight.CurrentState], position, stateSourceRectangle[12][0, animationNumber],
						                 Color.White, 0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f );
						break;

				}
			}
		}
	} // class
} // namespace
