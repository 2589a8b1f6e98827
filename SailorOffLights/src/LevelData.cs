/*
 * Holds the whole state of the current level in static fields and fills it in a fixed order of
 * calls. LoadTexture must run once first: it loads every shared texture and sound and creates a
 * Player. SetLevelData(level) then records the level in GameData.CurrentLevel and empties all
 * object lists through ClearObject. Its switch places the anchor and the three coins and appends
 * walls, teleports with their End markers, Buttow, Water, Triangle and Trap entries for one of
 * fifty hard-coded layouts, and it ends by calling InitFixedObject. That last step saves base Y
 * values and shadow positions, builds a fresh Player at the start point, loads the level's two map
 * textures on first use, resets counters and boxLight, spawns seventy bubbles and sets the fade
 * state.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

using XUILibrary;

namespace SailorOffLights
{
    /// <summary>
    /// 关卡数据
    /// </summary>
    public static class LevelData 
    {
        #region 变量区
        //关卡贴图
        public static Texture2D[,] T2dLevel;
        //固定不动的物体
        public static FixedObject Anchor;
        /// <summary>
        /// These per-level object lists are static and shared; SetLevelData refills them through
        /// ClearObject followed by the level's case.
        /// </summary>
        public static List<Buttow> Buttow = new List<Buttow>();
        /// <summary>
        /// Water is filled with one to three entries in levels 31 to 41, 43 to 46, 49 and 50, and
        /// stays empty in every other level.
        /// </summary>
        public static List<Water> Water = new List<Water>();
        /// <summary>
        /// Teleport is filled in levels 11 to 20, 29 and 41 to 50, with one to three entries per
        /// level; every other level leaves it empty after ClearObject.
        /// </summary>
        public static List<Teleport> Teleport = new List<Teleport>();
        /// <summary>
        /// Each teleport the switch adds is followed at once by one End, so Teleport entry i has
        /// End entry i, and in level 17 the two TeleportBlue entries follow at End indexes 2 and 3.
        /// </summary>
        public static List<End> End = new List<End>();
        /// <summary>
        /// Every level adds between three and eleven Border rectangles; levels 1, 2, 11, 13 and 21
        /// have the fewest and level 8 the most.
        /// </summary>
        public static List<Border> Border = new List<Border>();
        /// <summary>
        /// Only levels 24, 25 and 30 add BorderDark entries; they use the same Border type but are
        /// kept in a separate list.
        /// </summary>
        public static List<Border> BorderDark = new List<Border>();
        /// <summary>
        /// Level 14 adds four Triangle entries and level 20 adds two; the list is empty in every
        /// other level.
        /// </summary>
        public static List<Triangle> Triangle = new List<Triangle>();
        /// <summary>
        /// Traps appear in levels 21 to 30 and 41 to 50 except level 45, two or three per level,
        /// each facing Left, Right, Up or Down.
        /// </summary>
        public static List<Trap> Trap = new List<Trap>();
        /// <summary>
        /// Only level 17 fills TeleportBlue; its entries also add matching End markers to End.
        /// </summary>
        public static List<Teleport> TeleportBlue = new List<Teleport>();

        /// <summary>
        /// The Money array always has exactly three slots, and InitFixedObject reads all three, so
        /// every level case must set the position of each one.
        /// </summary>
        public static FixedObject[] Money = new FixedObject[3];
        /// <summary>
        /// EatNumber is not reset by ClearObject or InitFixedObject.
        /// </summary>
        public static int EatNumber = 0;
        /// <summary>
        /// These hold the base Y of each coin and of its shadow, refilled from Money each time a
        /// level is set up.
        /// </summary>
        public static float[] MoneyPosY = new float[3];
        /// <summary>
        /// Index i of MoneyPosY and MoneyShadowPos always belongs to Money[i], because
        /// InitFixedObject fills all three arrays in one loop over Money.
        /// </summary>
        public static Vector2[] MoneyShadowPos = new Vector2[3];

        /// <summary>
        /// Player is created in LoadTexture and replaced by a new instance on every InitFixedObject
        /// call, so a reference kept from before a level start points at the old Player object.
        /// </summary>
        public static Player Player;

        /// <summary>
        /// Shadow scale starts at 1, which is full size.
        /// </summary>
        public static float ShadowScale = 1f;                               //影子大小
        /// <summary>
        /// InitFixedObject sets this back to 0 at every level start; no other method in this class
        /// changes it.
        /// </summary>
        public static byte SwitchNumber;
        public static bool EffectDir;
        //锚点
        public static float AnchorPosY;
        /// <summary>
        /// This is filled from the anchor position in InitFixedObject.
        /// </summary>
        public static Vector2 AnchorShadowPos;

        //金币贴图
        public static Texture2D T2dMoney;
        //锚贴图
        public static Texture2D T2dAnchor;
        //按钮贴图
        public static Texture2D T2dButtow;
        //水面
        public static Texture2D[] T2dWater;
        //传送门
        public static Texture2D[] T2dTeleportStart;
        /// <summary>
        /// The exit sprite for teleports is a single texture, while T2dTeleportStart holds two.
        /// </summary>
        public static Texture2D T2dTeleportEnd;
        //陷阱
        public static Texture2D[] T2dTrap;
        //气泡
        public static List<Bubble> Bubbles = new List<Bubble>();
        /// <summary>
        /// T2dCircle is loaded alongside the bubble data.
        /// </summary>
        public static Texture2D T2dCircle;
        //场景衔接变量
        public static float FadeAlpha;  //衔接式效果
        /// <summary>
        /// InitFixedObject sets this to FadeIn, or to Complete when level 1 is still in help mode.
        /// </summary>
        public static TransformEffect.TransformState FadeState; //效果起点 结束 状态  
        //音效
        public static Song[] bgm;
        /// <summary>
        /// The nine sound effects below stay null until LoadTexture has run, and are then shared by
        /// every level without being loaded again.
        /// </summary>
        public static SoundEffect seMoney;
        public static SoundEffect seWater;
        public static SoundEffect seAnchor;
        public static SoundEffect seBubble;
        public static SoundEffect seWin;
        public static SoundEffect seTrap;
        public static SoundEffect seHurt;
        public static SoundEffect seTrans;
        public static SoundEffect seButtow;
        #endregion
        #region 函数区
        //加载贴图
        public static void LoadTexture()
        {
            // These are loaded once at start-up. Fields such as T2dMoney are null until
            // LoadTexture has run, so it must come before any drawing or level setup.
            T2dMoney = XUIHelper.LoadTexture("Texture/GameObject/money");
            // The anchor texture is a single sprite shared by every level, unlike the per-level
            // map textures held in T2dLevel.
            T2dAnchor = XUIHelper.LoadTexture("Texture/GameObject/anchor");
            T2dButtow = XUIHelper.LoadTexture("Texture/GameObject/buttow");
            // Only indexes 0 and 1 of T2dWater exist, so any frame or variant index used with it
            // must stay below 2.
            T2dWater = new Texture2D[2];
            T2dWater[0] = XUIHelper.LoadTexture("Texture/GameObject/water0");
            T2dWater[1] = XUIHelper.LoadTexture("Texture/GameObject/water1");

            // As with water, only indexes 0 and 1 exist here; an index of 2 or more throws
            // IndexOutOfRangeException.
            T2dTeleportStart = new Texture2D[2];
            // This loads "Texture/GameObject/start0" and "start1"; the loop count follows the
            // array length of 2.
            for (int i = 0; i < T2dTeleportStart.Length; i++)
            {
                T2dTeleportStart[i] = XUIHelper.LoadTexture("Texture/GameObject/start" + i);
            }
            T2dTeleportEnd = XUIHelper.LoadTexture("Texture/GameObject/end");
            // Fifty levels by two layers each; slots stay null until InitFixedObject first loads
            // that level, so calling LoadTexture again discards every cached map.
            T2dLevel = new Texture2D[50, 2];
            // Trap textures are indexed 0 to 3; an index of 4 or more throws
            // IndexOutOfRangeException.
            T2dTrap = new Texture2D[4];
            // This loads trap0 to trap3; there are four trap frames or variants, set by the array
            // length.
            for(int i=0;i<T2dTrap.Length;i++)
            {
                T2dTrap[i] = XUIHelper.LoadTexture("Texture/GameObject/trap"+i);
            }
            T2dCircle = XUIHelper.LoadTexture("Texture/GameObject/circle");
            //声音加载
            bgm = new Song[6];
            // This loads six background tracks, "Sound/bgm0" to "Sound/bgm5".
            for (int i = 0; i < bgm.Length; i++)
                bgm[i] = XUIHelper.Load<Song>("Sound/bgm" + i);
            // Sound effects are loaded once here and kept for the whole run; neither SetLevelData
            // nor InitFixedObject reloads them, unlike the map textures, which are loaded per
            // level on first use.
            seMoney = XUIHelper.LoadSound("Sound/seMoney");
            seWater = XUIHelper.LoadSound("Sound/seWater");
            seAnchor = XUIHelper.LoadSound("Sound/seAnchor");
            seBubble = XUIHelper.LoadSound("Sound/seBubble");
            seWin = XUIHelper.LoadSound("Sound/seWin");
            seTrap = XUIHelper.LoadSound("Sound/seTrap");
            seHurt = XUIHelper.LoadSound("Sound/seHurt");
            seTrans = XUIHelper.LoadSound("Sound/seTrans");
            seButtow = XUIHelper.LoadSound("Sound/seButtow");
            //初始化游戏对象
            Player = new Player();
        }
        //设置游戏关卡数据
        public static void SetLevelData(int level)
        {
            //先清理现场
            GameData.CurrentLevel = level;
            // Clearing must come before the switch, because each case only appends to the lists;
            // without it a level would also keep the walls, teleports and traps of the previous
            // one.
            ClearObject();
            // A level outside 1 to 50 matches no case, so the lists stay empty and the anchor and
            // coins keep their previous positions, and the later texture lookup then fails on the
            // bad index.
            switch (level)
            {
                // Level 1 holds only walls and the fixed objects: three Border rectangles and no
                // teleports, traps, Water or Buttow entries. Its coins share X 689 and sit 342 and
                // 371 units apart in Y (697, 1039, 1410), inside the gap from X 400 to 1132 that
                // the two side walls leave.
                case 1:
                    {
                        // Anchor and Money[0..2] must already exist before SetLevelData runs; this
                        // method only moves them and never creates them.
                        Anchor.Position = new Vector2(694, 372);
                        Money[0].Position = new Vector2(689, 697);
                        Money[1].Position = new Vector2(689, 1039);
                        Money[2].Position = new Vector2(689, 1410);
                        // Rectangles are given as (x, y, width, height) in level units; this one
                        // spans X from 260 to 1276 and Y from 0 to 127.
                        Border.Add(new Border(new Rectangle(260, 0, 1016, 127)));
                        // The left wall spans X 260 to 400 and Y 248 to 2052, so it reaches 4
                        // units past the 2048 bottom edge; the right wall matches it from X 1132
                        // to 1272.
                        Border.Add(new Border(new Rectangle(260, 248, 140, 1804)));
                        Border.Add(new Border(new Rectangle(1132, 248, 140, 1804)));
                    }
                    break;
                // Level 2 also has only three walls; its coins share X 607, and the anchor sits
                // far to the right at (1362, 340).
                case 2:
                    {
                        Anchor.Position = new Vector2(1362, 340);
                        Money[0].Position = new Vector2(607, 435);
                        Money[1].Position = new Vector2(607, 913);
                        Money[2].Position = new Vector2(607, 1410);
                        // This left wall spans Y 236 to exactly 2048 (236 + 1812), so it reaches
                        // the bottom edge.
                        Border.Add(new Border(new Rectangle(288, 236, 116, 1812)));
                        Border.Add(new Border(new Rectangle(264, 0, 1272, 136)));
                        // This block spans X 936 to 1536 and Y 560 to 2048, so it fills the lower
                        // right corner up to both level edges.
                        Border.Add(new Border(new Rectangle(936, 560, 600, 1488)));
                    }
                    break;
                // Level 3 has five walls and no other objects; Money[1] at (216, 827) and Money[2]
                // at (696, 1466) use the same positions as in level 4.
                case 3:
                    {
                        Anchor.Position = new Vector2(376, 285);
                        Money[0].Position = new Vector2(46, 324);
                        Money[1].Position = new Vector2(216, 827);
                        Money[2].Position = new Vector2(696, 1466);
                        Border.Add(new Border(new Rectangle(0, 0, 588, 40)));
                        Border.Add(new Border(new Rectangle(0, 164, 40, 1204)));
                        // This wall spans X 0 to 572 and Y 1236 to 2048, reaching the bottom edge.
                        Border.Add(new Border(new Rectangle(0, 1236, 572, 812)));
                        Border.Add(new Border(new Rectangle(584, 164, 552, 676)));
                        Border.Add(new Border(new Rectangle(960, 944, 88, 1100)));
                    }
                    break;
                // Level 4 has six walls; the anchor at (38, 406) and Money[0] at (1294, 406) share
                // the same Y on opposite sides of the level.
                case 4:
                    {
                        Anchor.Position = new Vector2(38, 406);
                        Money[0].Position = new Vector2(1294, 406);
                        Money[1].Position = new Vector2(216, 827);
                        Money[2].Position = new Vector2(696, 1466);
                        // The top wall covers the whole width, X 0 to 1536, from Y 0 to 143.
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 143)));
                        Border.Add(new Border(new Rectangle(0, 264, 24, 1032)));
                        Border.Add(new Border(new Rectangle(24, 1208, 548, 836)));
                        Border.Add(new Border(new Rectangle(1496, 264, 40, 464)));
                        // This bar spans X 484 to 1504 and Y 592 to 822, so it overlaps the right
                        // wall, which starts at X 1496, by 8 units where their Y ranges meet.
                        Border.Add(new Border(new Rectangle(484, 592, 1020, 230)));
                        Border.Add(new Border(new Rectangle(960, 932, 76, 1116)));
                    }
                    break;
                // Level 5 has six walls; Money[1] and Money[2] share X 1294 and lie 529 apart in Y
                // (805 and 1334).
                case 5:
                    {
                        Anchor.Position = new Vector2(77, 596);
                        Money[0].Position = new Vector2(696, 1230);
                        Money[1].Position = new Vector2(1294, 805);
                        Money[2].Position = new Vector2(1294, 1334);
                        Border.Add(new Border(new Rectangle(28, 84, 1508, 48)));
                        Border.Add(new Border(new Rectangle(16, 256, 52, 1064)));
                        // This block spans X 68 to 580 and Y 1204 to 2044.
                        Border.Add(new Border(new Rectangle(68, 1204, 512, 840)));
                        Border.Add(new Border(new Rectangle(480, 456, 720, 358)));
                        Border.Add(new Border(new Rectangle(924, 940, 276, 1104)));
                        // The right wall runs from Y 256 to exactly 2048 at X 1496 to 1536.
                        Border.Add(new Border(new Rectangle(1496, 256, 40, 1792)));
                    }
                    break;
                // Level 6 has five walls: two full-height side walls, a top strip and two inner
                // blocks of the same size, 232 by 761.
                case 6:

                    {
                        Anchor.Position = new Vector2(419, 316);
                        Money[0].Position = new Vector2(871, 359);
                        Money[1].Position = new Vector2(689, 902);
                        Money[2].Position = new Vector2(938, 1604);
                        // The top strip spans X 400 to 1136, exactly the space between the side
                        // walls that end at 400 and start at 1136.
                        Border.Add(new Border(new Rectangle(400, 0, 736, 42)));
                        // Full-height side walls use a height of 2048, which matches the bottom
                        // edge used for the bubble spawn.
                        Border.Add(new Border(new Rectangle(248, 0, 152, 2048)));
                        // This block spans X 400 to 632 and starts at the inner edge of the left
                        // side wall (248 + 152 = 400); its twin at (904, 568) spans X 904 to 1136
                        // and ends where the right side wall begins.
                        Border.Add(new Border(new Rectangle(400, 576, 232, 761)));
                        Border.Add(new Border(new Rectangle(1136, 0, 152, 2048)));
                        Border.Add(new Border(new Rectangle(904, 568, 232, 761)));
                    }
                    break;
                // Level 7 has eight walls; the anchor starts low at (444, 1510), and the coins lie
                // at smaller Y values of 1140, 690 and 360, with Money[1] and Money[2] both at X
                // 475.
                case 7:
                    {
                        Anchor.Position = new Vector2(444, 1510);
                        Money[0].Position = new Vector2(880, 1140);
                        Money[1].Position = new Vector2(475, 690);
                        Money[2].Position = new Vector2(475, 360);
                        Border.Add(new Border(new Rectangle(356, 0, 816, 42)));
                        Border.Add(new Border(new Rectangle(284, 108, 116, 968)));
                        Border.Add(new Border(new Rectangle(362, 932, 418, 314)));
                        Border.Add(new Border(new Rectangle(8, 1350, 420, 250)));
                        Border.Add(new Border(new Rectangle(4, 1704, 64, 344)));
                        // This right wall ends at Y 1901; the block at (960, 1660, 264, 392)
                        // covers X 960 to 1224 and Y 1660 to 2052, which overlaps its lower end.
                        Border.Add(new Border(new Rectangle(1136, 0, 132, 1901)));
                        Border.Add(new Border(new Rectangle(960, 1660, 264, 392)));
                        Border.Add(new Border(new Rectangle(700, 376, 492, 261)));
                    }
                    break;
                // Level 8 has the most walls of any level, eleven, including two small blocks of
                // width 172 at (280, 916) and (1230, 920).
                case 8:
                    {
                        Anchor.Position = new Vector2(458, 456);
                        Money[0].Position = new Vector2(927, 496);
                        Money[1].Position = new Vector2(1043, 989);
                        Money[2].Position = new Vector2(72, 1248);
                        Border.Add(new Border(new Rectangle(352, 132, 820, 45)));
                        Border.Add(new Border(new Rectangle(4, 276, 392, 360)));
                        Border.Add(new Border(new Rectangle(4, 732, 32, 796)));
                        // This block spans X 32 to 428 and Y 1444 to 2048.
                        Border.Add(new Border(new Rectangle(32, 1444, 396, 604)));
                        Border.Add(new Border(new Rectangle(1138, 276, 404, 350)));
                        Border.Add(new Border(new Rectangle(1492, 728, 48, 792)));
                        Border.Add(new Border(new Rectangle(1104, 1436, 432, 612)));
                        Border.Add(new Border(new Rectangle(696, 456, 168, 99)));
                        Border.Add(new Border(new Rectangle(280, 916, 172, 92)));
                        Border.Add(new Border(new Rectangle(564, 848, 432, 320)));
                        Border.Add(new Border(new Rectangle(1230, 920, 172, 90)));
                    }
                    break;
                // Level 9 has seven walls; Money[0] at (47, 222) and Money[1] at (1328, 222) share
                // Y 222 on opposite sides.
                case 9:
                    {
                        Anchor.Position = new Vector2(211, 949);
                        Money[0].Position = new Vector2(47, 222);
                        Money[1].Position = new Vector2(1328, 222);
                        Money[2].Position = new Vector2(1177, 978);
                        // The top wall spans X 0 to 1532 and Y 72 to 130.
                        Border.Add(new Border(new Rectangle(0, 72, 1532, 58)));
                        Border.Add(new Border(new Rectangle(0, 196, 36, 1268)));
                        Border.Add(new Border(new Rectangle(36, 380, 392, 369)));
                        // This block spans X 28 to 428 and Y 1172 to 2048, reaching the bottom
                        // edge.
                        Border.Add(new Border(new Rectangle(28, 1172, 400, 876)));
                        Border.Add(new Border(new Rectangle(1496, 196, 36, 1116)));
                        Border.Add(new Border(new Rectangle(1104, 388, 416, 360)));
                        Border.Add(new Border(new Rectangle(1104, 1176, 432, 872)));
                    }
                    break;
                // Level 10 has ten walls; the blocks at (652, 432) and (1222, 432) are both 264 by
                // 320, one on each side.
                case 10:
                    {
                        Anchor.Position = new Vector2(768, 794);
                        Money[0].Position = new Vector2(274, 1518);
                        Money[1].Position = new Vector2(1216, 816);
                        Money[2].Position = new Vector2(997, 100);
                        // This wall spans X 616 to 760 and Y 0 to 540, and the next block covers X
                        // 652 to 916 from Y 432, so the two overlap between Y 432 and 540.
                        Border.Add(new Border(new Rectangle(616, 0, 144, 540)));
                        Border.Add(new Border(new Rectangle(652, 432, 264, 320)));
                        Border.Add(new Border(new Rectangle(56, 752, 668, 327)));
                        Border.Add(new Border(new Rectangle(112, 1128, 56, 752)));
                        Border.Add(new Border(new Rectangle(104, 1780, 400, 264)));
                        Border.Add(new Border(new Rectangle(508, 1252, 372, 155)));
                        Border.Add(new Border(new Rectangle(1376, 0, 148, 520)));
                        Border.Add(new Border(new Rectangle(1222, 432, 264, 320)));
                        Border.Add(new Border(new Rectangle(1416, 752, 72, 1128)));
                        // This floor block spans X 884 to 1460 and Y 1780 to 2044.
                        Border.Add(new Border(new Rectangle(884, 1780, 576, 264)));
                    }
                    break;
                // Level 11 is the first with a Teleport; the anchor starts at the top (684, 21),
                // and Money[2] at (456, 1875) shares X 456 with the teleport start at (456, 1580).
                case 11:
                    {
                        Anchor.Position = new Vector2(684, 21);
                        Money[0].Position = new Vector2(914, 372);
                        Money[1].Position = new Vector2(680, 1640);
                        Money[2].Position = new Vector2(456, 1875);
                        // From here on, each Teleport is followed by an End whose position lies
                        // close to the teleport's second vector; for example (679, 309) pairs with
                        // an End at (659, 303). End entries therefore line up one-to-one with
                        // teleports in the order they are added.
                        Teleport.Add(new Teleport(new Vector2(456, 1580), new Vector2(679, 309)));
                        End.Add(new End(new Vector2(659, 303)));
                        // The two side walls run the full 2048 height at X 327 to 410 and 1104 to
                        // 1184; the middle block spans X 386 to 1126, so it overlaps them by 24
                        // and 22 units.
                        Border.Add(new Border(new Rectangle(327, 0, 83, 2048)));
                        Border.Add(new Border(new Rectangle(1104, 0, 80, 2048)));
                        Border.Add(new Border(new Rectangle(386, 552, 740, 884)));
                    }
                    break;
                // Level 12 has one Teleport and seven walls; the exit (521, 403) and its End (501,
                // 403) share Y 403, with the End 20 units to the left.
                case 12:
                    {
                        Anchor.Position = new Vector2(56, 910);
                        Money[0].Position = new Vector2(437, 946);
                        Money[1].Position = new Vector2(1336, 452);
                        Money[2].Position = new Vector2(1352, 1336);
                        Teleport.Add(new Teleport(new Vector2(510, 1585), new Vector2(521, 403)));
                        End.Add(new End(new Vector2(501, 403)));
                        Border.Add(new Border(new Rectangle(0, 115, 359, 616)));
                        Border.Add(new Border(new Rectangle(359, 91, 1176, 113)));
                        Border.Add(new Border(new Rectangle(678, 646, 857, 422)));
                        Border.Add(new Border(new Rectangle(0, 1149, 1101, 298)));
                        Border.Add(new Border(new Rectangle(327, 1557, 115, 501)));
                        Border.Add(new Border(new Rectangle(1360, 1524, 186, 529)));
                        // This block spans X 991 to 1350, leaving a 10-unit gap to the wall that
                        // starts at X 1360, and runs from Y 1824 to 2047.
                        Border.Add(new Border(new Rectangle(991, 1824, 359, 223)));
                    }
                    break;
                // Level 13 is the first level with a Buttow entry; it has two teleports and three
                // walls, the anchor starts near the bottom at (904, 1845), and Money[0] and
                // Money[1] sit at the top, both at Y 94.
                case 13:
                    {
                        Anchor.Position = new Vector2(904, 1845);
                        Money[0].Position = new Vector2(485, 94);
                        Money[1].Position = new Vector2(892, 94);
                        Money[2].Position = new Vector2(485, 1448);
                        Teleport.Add(new Teleport(new Vector2(679, 1391), new Vector2(698, 569)));
                        End.Add(new End(new Vector2(679, 569)));
                        // This second Teleport starts at Y 569, the same Y as the first teleport's
                        // exit (698, 569) and its End (679, 569).
                        Teleport.Add(new Teleport(new Vector2(484, 569), new Vector2(507, 1799)));
                        End.Add(new End(new Vector2(484, 1794)));
                        Buttow.Add(new Buttow(new Vector2(698, 383)));
                        Border.Add(new Border(new Rectangle(389, 0, 91, 2048)));
                        // The middle block spans X 480 to 1053, exactly the space between the two
                        // full-height walls (389 + 91 = 480, and the right wall begins at 1053),
                        // from Y 823 to 1239.
                        Border.Add(new Border(new Rectangle(480, 823, 573, 416)));
                        Border.Add(new Border(new Rectangle(1053, 0, 91, 2048)));
                    }
                    break;
                // Level 14 combines two teleports, four triangles and ten walls; its second
                // Teleport starts at (947, 831), the same point as Money[1], and that teleport's
                // End at (574, 1520) is exactly the position of Money[2].
                case 14:
                    {
                        Anchor.Position = new Vector2(959, 1112);
                        Money[0].Position = new Vector2(492, 563);
                        Money[1].Position = new Vector2(947, 831);
                        Money[2].Position = new Vector2(574, 1520);
                        // The first exit is (966, 619) and its End is (947, 614), 19 units to the
                        // left and 5 up.
                        Teleport.Add(new Teleport(new Vector2(142, 1206), new Vector2(966, 619)));
                        End.Add(new End(new Vector2(947, 614)));
                        Teleport.Add(new Teleport(new Vector2(947, 831), new Vector2(595, 1524)));
                        End.Add(new End(new Vector2(574, 1520)));
                        // A Triangle takes three vertex positions; only levels 14 and 20 use them.
                        Triangle.Add(new Triangle(new Vector2(902, 98), new Vector2(734, 406), new Vector2(1299, 4)));
                        Triangle.Add(new Triangle(new Vector2(1533, 472), new Vector2(1225, 736), new Vector2(1534, 770)));
                        Triangle.Add(new Triangle(new Vector2(111, 1473), new Vector2(505, 1712), new Vector2(191, 1651)));
                        Triangle.Add(new Triangle(new Vector2(355, 1149), new Vector2(933, 1601), new Vector2(751, 1327)));
                        // This wall spans X 262 to 734 and Y 330 to 408, and the next one starts
                        // at Y 408 with X 232 to 317, so the two meet edge to edge.
                        Border.Add(new Border(new Rectangle(262, 330, 472, 78)));
                        Border.Add(new Border(new Rectangle(232, 408, 85, 683)));
                        Border.Add(new Border(new Rectangle(317, 726, 488, 44)));
                        Border.Add(new Border(new Rectangle(66, 1045, 739, 100)));
                        Border.Add(new Border(new Rectangle(760, 1145, 45, 246)));
                        Border.Add(new Border(new Rectangle(805, 1344, 513, 61)));
                        Border.Add(new Border(new Rectangle(1248, 1147, 289, 222)));
                        Border.Add(new Border(new Rectangle(16, 1145, 95, 355)));
                        Border.Add(new Border(new Rectangle(429, 1713, 76, 335)));
                        Border.Add(new Border(new Rectangle(935, 1604, 82, 443)));
                    }
                    break;
                // Level 15 has two teleports, one Buttow and seven walls; Money[0] and Money[1]
                // share X 973 and lie 550 apart in Y (128 and 678).
                case 15:
                    {
                        Anchor.Position = new Vector2(1057, 1303);
                        Money[0].Position = new Vector2(973, 128);
                        Money[1].Position = new Vector2(973, 678);
                        Money[2].Position = new Vector2(378, 1255);

                        // The exit is (442, 598) and its End is (421, 602), 21 units to the left
                        // and 4 down.
                        Teleport.Add(new Teleport(new Vector2(1027, 1671), new Vector2(442, 598)));
                        End.Add(new End(new Vector2(421, 602)));
                        Teleport.Add(new Teleport(new Vector2(957, 332), new Vector2(478, 1789)));
                        End.Add(new End(new Vector2(455, 1796)));
                        Buttow.Add(new Buttow(new Vector2(465, 1564)));
                        Border.Add(new Border(new Rectangle(0, 0, 825, 406)));
                        Border.Add(new Border(new Rectangle(0, 514, 364, 1578)));
                        Border.Add(new Border(new Rectangle(364, 887, 501, 146)));
                        Border.Add(new Border(new Rectangle(777, 981, 510, 190)));
                        Border.Add(new Border(new Rectangle(760, 1519, 533, 47)));
                        Border.Add(new Border(new Rectangle(1227, 1224, 59, 825)));
                        // This wall covers X 1286 to 1536 for the full 2048 height, closing the
                        // whole right side.
                        Border.Add(new Border(new Rectangle(1286, 0, 250, 2048)));
                    }
                    break;
                // Level 16 starts the anchor at the top (541, 31); Money[0], the Buttow, Money[1]
                // and Money[2] all lie at X 431 or 432 between Y 715 and 1661.
                case 16:
                    {
                        Anchor.Position = new Vector2(541, 31);
                        Money[0].Position = new Vector2(432, 715);
                        Money[1].Position = new Vector2(431, 1274);
                        Money[2].Position = new Vector2(431, 1661);
                        Teleport.Add(new Teleport(new Vector2(1063, 1278), new Vector2(1102, 637)));
                        End.Add(new End(new Vector2(1080, 636)));
                        Teleport.Add(new Teleport(new Vector2(490, 422), new Vector2(1084, 1803)));
                        End.Add(new End(new Vector2(1063, 1803)));
                        Buttow.Add(new Buttow(new Vector2(432, 1487)));
                        Border.Add(new Border(new Rectangle(292, 0, 107, 2048)));
                        // This bar spans X 399 to 1294, from the right edge of the full-height
                        // left wall (292 + 107 = 399) to the start of the right wall at 1294.
                        Border.Add(new Border(new Rectangle(399, 884, 895, 103)));
                        Border.Add(new Border(new Rectangle(836, 0, 699, 518)));
                        Border.Add(new Border(new Rectangle(1294, 627, 241, 1420)));
                        Border.Add(new Border(new Rectangle(825, 1275, 174, 311)));
                        Border.Add(new Border(new Rectangle(831, 1535, 464, 93)));
                    }
                    break;
                // Level 17 has two Teleport and two TeleportBlue entries, one Buttow and eight
                // walls; the anchor starts at (726, 7), and the second blue teleport start (711,
                // 275) shares X 711 with the Buttow at (711, 1157).
                case 17:
                    {
                        Anchor.Position = new Vector2(726, 7);
                        Money[0].Position = new Vector2(478, 1116);
                        Money[1].Position = new Vector2(960, 1116);
                        Money[2].Position = new Vector2(725, 1650);
                        Teleport.Add(new Teleport(new Vector2(462, 1607), new Vector2(480, 1033)));
                        End.Add(new End(new Vector2(462, 1031)));
                        Teleport.Add(new Teleport(new Vector2(200, 1031), new Vector2(740, 1794)));
                        End.Add(new End(new Vector2(721, 1798)));
                        // Blue teleports still add their exit markers to the shared End list, so
                        // in level 17 End has four entries against two Teleport and two
                        // TeleportBlue entries.
                        TeleportBlue.Add(new Teleport(new Vector2(1215, 1031), new Vector2(984, 276)));
                        End.Add(new End(new Vector2(963, 278)));
                        TeleportBlue.Add(new Teleport(new Vector2(711, 275), new Vector2(964, 1029)));
                        End.Add(new End(new Vector2(944, 1032)));
                        Buttow.Add(new Buttow(new Vector2(711, 1157)));
                        Border.Add(new Border(new Rectangle(0, 0, 466, 568)));
                        // This bar spans X 0 to 1535 and Y 525 to 771, crossing almost the full
                        // width and overlapping the upper-left block (down to Y 568) and the
                        // upper-right block (down to Y 563).
                        Border.Add(new Border(new Rectangle(0, 525, 1535, 246)));
                        Border.Add(new Border(new Rectangle(1149, 0, 383, 563)));
                        Border.Add(new Border(new Rectangle(0, 873, 182, 1174)));
                        // This bar spans X 182 to 1401, meeting exactly the left wall that ends at
                        // 182 and the right wall that begins at 1401.
                        Border.Add(new Border(new Rectangle(182, 1281, 1219, 202)));
                        Border.Add(new Border(new Rectangle(1401, 873, 135, 1175)));
                        Border.Add(new Border(new Rectangle(182, 1589, 284, 461)));
                        Border.Add(new Border(new Rectangle(1149, 1589, 252, 459)));
                    }
                    break;
                // Level 18 has two teleports, one Buttow and seven walls; its second End at (1028,
                // 1798) lies 20 units left of and 13 below its exit (1048, 1785).
                case 18:
                    {
                        Anchor.Position = new Vector2(948, 1398);
                        Money[0].Position = new Vector2(980, 99);
                        Money[1].Position = new Vector2(1106, 596);
                        Money[2].Position = new Vector2(908, 740);
                        Teleport.Add(new Teleport(new Vector2(358, 1408), new Vector2(590, 671)));
                        End.Add(new End(new Vector2(570, 671)));
                        Teleport.Add(new Teleport(new Vector2(310, 632), new Vector2(1048, 1785)));
                        End.Add(new End(new Vector2(1028, 1798)));
                        Buttow.Add(new Buttow(new Vector2(1065, 764)));
                        Border.Add(new Border(new Rectangle(0, 0, 804, 445)));
                        Border.Add(new Border(new Rectangle(0, 565, 276, 1484)));
                        // This bar spans X 276 to 1278, meeting exactly the left block that ends
                        // at 276 and the full-height right wall that starts at 1278.
                        Border.Add(new Border(new Rectangle(276, 922, 1002, 232)));
                        Border.Add(new Border(new Rectangle(276, 1267, 70, 780)));
                        Border.Add(new Border(new Rectangle(346, 1701, 279, 346)));
                        Border.Add(new Border(new Rectangle(1232, 1267, 46, 780)));
                        Border.Add(new Border(new Rectangle(1278, 0, 255, 2048)));
                    }
                    break;
                // Level 19 has two teleports, one Buttow and eight walls, and both Teleport starts
                // share X 971, at Y 1167 and 168.
                case 19:
                    {
                        Anchor.Position = new Vector2(1065, 1569);
                        Money[0].Position = new Vector2(517, 703);
                        Money[1].Position = new Vector2(1154, 702);
                        Money[2].Position = new Vector2(238, 1614);
                        Teleport.Add(new Teleport(new Vector2(971, 1167), new Vector2(524, 613)));
                        End.Add(new End(new Vector2(503, 615)));
                        Teleport.Add(new Teleport(new Vector2(971, 168), new Vector2(240, 1529)));
                        End.Add(new End(new Vector2(220, 1532)));
                        Buttow.Add(new Buttow(new Vector2(977, 726)));
                        Border.Add(new Border(new Rectangle(0, 0, 1533, 83)));
                        Border.Add(new Border(new Rectangle(0, 169, 780, 252)));
                        Border.Add(new Border(new Rectangle(0, 517, 217, 1527)));
                        // This bar spans X 217 to 1316, meeting the left wall that ends at 217 and
                        // the right wall that starts at 1316.
                        Border.Add(new Border(new Rectangle(217, 860, 1099, 190)));
                        Border.Add(new Border(new Rectangle(217, 1157, 626, 239)));
                        Border.Add(new Border(new Rectangle(217, 1778, 358, 266)));
                        Border.Add(new Border(new Rectangle(1316, 169, 220, 1878)));
                        Border.Add(new Border(new Rectangle(1006, 1781, 320, 266)));
                    }
                    break;
                // Level 20 adds two teleports, one Buttow, two triangles and six walls; Money[0],
                // Money[2] and the Buttow all sit at X 700, as does the second Teleport start at
                // (700, 498).
                case 20:
                    {
                        Anchor.Position = new Vector2(716, 248);
                        Money[0].Position = new Vector2(700, 1283);
                        Money[1].Position = new Vector2(532, 1424);
                        Money[2].Position = new Vector2(700, 1583);
                        Teleport.Add(new Teleport(new Vector2(686, 1049), new Vector2(386, 493)));
                        End.Add(new End(new Vector2(366, 498)));
                        Teleport.Add(new Teleport(new Vector2(700, 498), new Vector2(706, 1797)));
                        End.Add(new End(new Vector2(686, 1801)));
                        Buttow.Add(new Buttow(new Vector2(700, 1445)));
                        // The two triangles lie on either side of the level; their first vertices
                        // (596, 911) and (970, 910) sit just past the wall (290, 749, 952, 160),
                        // which ends at Y 909.
                        Triangle.Add(new Triangle(new Vector2(596, 911), new Vector2(178, 1753), new Vector2(201, 1147)));
                        Triangle.Add(new Triangle(new Vector2(970, 910), new Vector2(1390, 1755), new Vector2(1358, 1180)));
                        Border.Add(new Border(new Rectangle(281, 0, 985, 42)));
                        Border.Add(new Border(new Rectangle(315, 43, 49, 721)));
                        Border.Add(new Border(new Rectangle(1159, 39, 62, 720)));
                        Border.Add(new Border(new Rectangle(290, 749, 952, 160)));
                        Border.Add(new Border(new Rectangle(102, 1754, 365, 293)));
                        Border.Add(new Border(new Rectangle(1191, 1756, 378, 291)));
                    }
                    break;
                // Level 21 has three walls and two traps; its coins all sit at X 692 and are
                // spaced exactly 359 apart in Y (827, 1186, 1545), with both traps at Y 1100,
                // between the first two coins.
                case 21:
                    {
                        Anchor.Position = new Vector2(695, 378);
                        Money[0].Position = new Vector2(692, 827);
                        Money[1].Position = new Vector2(692, 1186);
                        Money[2].Position = new Vector2(692, 1545);
                        Border.Add(new Border(new Rectangle(0, 0, 1532, 131)));
                        Border.Add(new Border(new Rectangle(0, 252, 400, 1800)));
                        // The side walls leave a channel from X 400 to 1128; the Right-facing trap
                        // sits at X 400, on the left wall's edge, as other Right-facing traps do
                        // in later levels.
                        Border.Add(new Border(new Rectangle(1128, 252, 408, 1796)));
                        // Each Trap has a position and a Direction; the two here, at (931, 1100)
                        // facing Left and (400, 1100) facing Right, face each other across the
                        // channel.
                        Trap.Add(new Trap(new Vector2(931, 1100), Direction.Left));
                        Trap.Add(new Trap(new Vector2(400, 1100), Direction.Right));
                    }
                    break;
                // Level 22 has seven walls and two Up-facing traps, both at Y 1004; the three
                // coins share Y 1135 at X 58, 692 and 1312, and the anchor at (695, 378) matches
                // level 21.
                case 22:
                    {
                        Anchor.Position = new Vector2(695, 378);
                        Money[0].Position = new Vector2(58, 1135);
                        Money[1].Position = new Vector2(692, 1135);
                        Money[2].Position = new Vector2(1312, 1135);
                        // The top wall is 236 high, and both upper side blocks begin at Y 236, so
                        // they meet it edge to edge.
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 236)));
                        Border.Add(new Border(new Rectangle(0, 236, 392, 696)));
                        Border.Add(new Border(new Rectangle(0, 1048, 52, 996)));
                        Border.Add(new Border(new Rectangle(52, 1292, 364, 752)));
                        Border.Add(new Border(new Rectangle(1132, 236, 412, 696)));
                        Border.Add(new Border(new Rectangle(1472, 1044, 64, 1004)));
                        Border.Add(new Border(new Rectangle(1104, 1292, 368, 756)));
                        Trap.Add(new Trap(new Vector2(1135, 1004), Direction.Up));
                        Trap.Add(new Trap(new Vector2(196, 1004), Direction.Up));
                    }
                    break;
                // Level 23 has six walls and two traps; Money[0] and Money[1] share X 1194 and lie
                // 637 apart in Y (435 and 1072).
                case 23:
                    {
                        Anchor.Position = new Vector2(61, 819);
                        Money[0].Position = new Vector2(1194, 435);
                        Money[1].Position = new Vector2(1194, 1072);
                        Money[2].Position = new Vector2(692, 1559);
                        Border.Add(new Border(new Rectangle(0, 0, 1544, 133)));
                        Border.Add(new Border(new Rectangle(0, 260, 1004, 322)));
                        Border.Add(new Border(new Rectangle(0, 1024, 1036, 182)));
                        Border.Add(new Border(new Rectangle(0, 1316, 528, 732)));
                        // This wall spans Y 260 to 1620, and the block below it starts at Y 1620,
                        // so they meet exactly.
                        Border.Add(new Border(new Rectangle(1492, 260, 44, 1360)));
                        Border.Add(new Border(new Rectangle(996, 1620, 540, 428)));
                        Trap.Add(new Trap(new Vector2(1295, 578), Direction.Left));
                        // The Right-facing trap at X 1037 sits just past the end of the wall (0,
                        // 1024, 1036, 182).
                        Trap.Add(new Trap(new Vector2(1037, 1019), Direction.Right));
                    }
                    break;
                // Level 24 has seven walls, one BorderDark strip and two traps; the anchor starts
                // high at (695, 108), and Money[1] and Money[2] share X 1167, 484 apart in Y.
                case 24:
                    {
                        Anchor.Position = new Vector2(695, 108);
                        Money[0].Position = new Vector2(683, 544);
                        Money[1].Position = new Vector2(1167, 680);
                        Money[2].Position = new Vector2(1167, 1164);
                        Border.Add(new Border(new Rectangle(0, 0, 524, 377)));
                        Border.Add(new Border(new Rectangle(0, 468, 96, 1576)));
                        Border.Add(new Border(new Rectangle(96, 1592, 454, 454)));
                        Border.Add(new Border(new Rectangle(1004, 0, 524, 380)));
                        Border.Add(new Border(new Rectangle(1428, 464, 108, 1584)));
                        Border.Add(new Border(new Rectangle(976, 1584, 458, 458)));
                        // The central block spans X 484 to 1040 and Y 792 to 1290; the BorderDark
                        // strip added next ends exactly at its top edge and shares its right edge
                        // at X 1040.
                        Border.Add(new Border(new Rectangle(484, 792, 556, 498)));
                        // BorderDark is added after the ordinary walls; on this level it is a
                        // single narrow strip 36 wide and 416 high.
                        BorderDark.Add(new Border(new Rectangle(1004, 376, 36, 416)));
                        Trap.Add(new Trap(new Vector2(1227, 1434), Direction.Left));
                        // The Right-facing trap at X 523 sits at the right edge of the upper-left
                        // wall, which spans X 0 to 524.
                        Trap.Add(new Trap(new Vector2(523, 208), Direction.Right));
                    }
                    break;
                // Level 25 has seven walls, two BorderDark blocks and three traps; the anchor at
                // (695, 378) is the same as in levels 21 and 22.
                case 25:
                    {
                        Anchor.Position = new Vector2(695, 378);
                        Money[0].Position = new Vector2(38, 770);
                        Money[1].Position = new Vector2(1334, 770);
                        Money[2].Position = new Vector2(695, 1111);
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 228)));
                        Border.Add(new Border(new Rectangle(0, 228, 524, 270)));
                        Border.Add(new Border(new Rectangle(1004, 228, 532, 270)));
                        // The two pillars are both 120 by 554, at X 356 to 476 and 1048 to 1168,
                        // from Y 800 to 1354.
                        Border.Add(new Border(new Rectangle(356, 800, 120, 554)));
                        Border.Add(new Border(new Rectangle(1048, 800, 120, 554)));
                        Border.Add(new Border(new Rectangle(0, 1660, 564, 388)));
                        Border.Add(new Border(new Rectangle(972, 1660, 564, 388)));
                        // Both BorderDark blocks are 353 by 215 and span Y 975 to 1190, one from X
                        // 4 to 357 and the other from X 1175 to 1528.
                        BorderDark.Add(new Border(new Rectangle(4, 975, 353, 215)));
                        BorderDark.Add(new Border(new Rectangle(1175, 975, 353, 215)));
                        Trap.Add(new Trap(new Vector2(154, 1164), Direction.Left));
                        Trap.Add(new Trap(new Vector2(484, 978), Direction.Right));
                        Trap.Add(new Trap(new Vector2(1176, 937), Direction.Right));
                    }
                    break;
                // Level 26 has six walls and three traps; the anchor and Money[0] share X 1194,
                // with the coin 366 units further down.
                case 26:
                    {
                        Anchor.Position = new Vector2(1194, 378);
                        Money[0].Position = new Vector2(1194, 744);
                        Money[1].Position = new Vector2(66, 868);
                        Money[2].Position = new Vector2(257, 1346);
                        Border.Add(new Border(new Rectangle(0, 0, 1008, 521)));
                        Border.Add(new Border(new Rectangle(1008, 0, 528, 140)));
                        Border.Add(new Border(new Rectangle(1468, 236, 68, 1420)));
                        Border.Add(new Border(new Rectangle(564, 760, 140, 531)));
                        Border.Add(new Border(new Rectangle(964, 1656, 572, 392)));
                        Border.Add(new Border(new Rectangle(0, 1660, 564, 384)));
                        Trap.Add(new Trap(new Vector2(364, 776), Direction.Left));
                        Trap.Add(new Trap(new Vector2(1266, 1153), Direction.Left));
                        Trap.Add(new Trap(new Vector2(710, 774), Direction.Right));
                    }
                    break;
                // Level 27 has seven walls and two Up-facing traps; Money[0] and Money[1] share X
                // 390 and lie 371 apart in Y.
                case 27:
                    {
                        Anchor.Position = new Vector2(1182, 300);
                        Money[0].Position = new Vector2(390, 421);
                        Money[1].Position = new Vector2(390, 792);
                        Money[2].Position = new Vector2(1127, 1156);
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 132)));
                        Border.Add(new Border(new Rectangle(0, 256, 256, 932)));
                        Border.Add(new Border(new Rectangle(256, 1032, 788, 381)));
                        Border.Add(new Border(new Rectangle(420, 1452, 112, 596)));
                        // This block spans X 684 to 1372, overlapping by 20 units the right wall
                        // that starts at X 1352.
                        Border.Add(new Border(new Rectangle(684, 500, 688, 292)));
                        Border.Add(new Border(new Rectangle(1352, 256, 184, 1792)));
                        Border.Add(new Border(new Rectangle(972, 1660, 380, 388)));
                        Trap.Add(new Trap(new Vector2(1100, 858), Direction.Up));
                        Trap.Add(new Trap(new Vector2(648, 1460), Direction.Up));
                    }
                    break;
                // Level 28 has seven walls and three traps; several walls come in left and right
                // pairs of the same size, such as the 532 by 814 blocks at X 0 and X 996.
                case 28:
                    {
                        Anchor.Position = new Vector2(692, 335);
                        Money[0].Position = new Vector2(692, 1008);
                        Money[1].Position = new Vector2(249, 1337);
                        Money[2].Position = new Vector2(1154, 1343);
                        Border.Add(new Border(new Rectangle(0, 0, 1544, 147)));
                        Border.Add(new Border(new Rectangle(0, 260, 532, 814)));
                        Border.Add(new Border(new Rectangle(0, 1176, 189, 868)));
                        Border.Add(new Border(new Rectangle(188, 1516, 376, 528)));
                        Border.Add(new Border(new Rectangle(996, 260, 532, 814)));
                        Border.Add(new Border(new Rectangle(1340, 1176, 188, 868)));
                        Border.Add(new Border(new Rectangle(964, 1516, 376, 528)));
                        Trap.Add(new Trap(new Vector2(258, 1130), Direction.Up));
                        Trap.Add(new Trap(new Vector2(1080, 1130), Direction.Up));
                        // The Right-facing trap at X 535 sits just right of the upper-left block,
                        // which ends at X 532.
                        Trap.Add(new Trap(new Vector2(535, 494), Direction.Right));
                    }
                    break;
                // Level 29 has seven walls, one Teleport and two traps, including the first
                // Down-facing trap; the three coins share Y 1310.
                case 29:
                    {
                        Anchor.Position = new Vector2(692, 213);
                        Money[0].Position = new Vector2(249, 1310);
                        Money[1].Position = new Vector2(854, 1310);
                        Money[2].Position = new Vector2(1104, 1310);
                        Border.Add(new Border(new Rectangle(0, 0, 560, 852)));
                        Border.Add(new Border(new Rectangle(964, 0, 568, 808)));
                        // This bar spans the full width from X 0 to 1536, at Y 664 to 1049; the
                        // Teleport starts past it at (550, 1497) and exits before it at (800,
                        // 411).
                        Border.Add(new Border(new Rectangle(0, 664, 1536, 385)));
                        Border.Add(new Border(new Rectangle(0, 1164, 192, 876)));
                        Border.Add(new Border(new Rectangle(192, 1512, 368, 528)));
                        Border.Add(new Border(new Rectangle(972, 1520, 360, 528)));
                        Border.Add(new Border(new Rectangle(1332, 1164, 204, 884)));
                        Teleport.Add(new Teleport(new Vector2(550, 1497), new Vector2(800, 411)));
                        End.Add(new End(new Vector2(778, 416)));
                        Trap.Add(new Trap(new Vector2(764, 468), Direction.Down));
                        Trap.Add(new Trap(new Vector2(675, 1170), Direction.Up));
                    }
                    break;
                // Level 30 has eight walls, two BorderDark strips and two traps; the anchor starts
                // at the top (692, 52), and the coins share Y 856.
                case 30:
                    {
                        Anchor.Position = new Vector2(692, 52);
                        Money[0].Position = new Vector2(73, 856);
                        Money[1].Position = new Vector2(692, 856);
                        Money[2].Position = new Vector2(1297, 856);
                        Border.Add(new Border(new Rectangle(0, 0, 560, 270)));
                        Border.Add(new Border(new Rectangle(0, 372, 48, 1320)));
                        Border.Add(new Border(new Rectangle(30, 1524, 526, 526)));
                        // This inner block spans X 244 to 560 and Y 545 to 1285; its twin at (960,
                        // 545) is the same size.
                        Border.Add(new Border(new Rectangle(244, 545, 316, 740)));
                        Border.Add(new Border(new Rectangle(964, 0, 556, 270)));
                        Border.Add(new Border(new Rectangle(1472, 372, 48, 1320)));
                        Border.Add(new Border(new Rectangle(964, 1528, 572, 520)));
                        Border.Add(new Border(new Rectangle(960, 545, 316, 740)));
                        // The two BorderDark strips are 40 wide and 1257 high, at X 517 to 557 and
                        // 964 to 1004, running from Y 268 and 270 down to 1525 and 1527.
                        BorderDark.Add(new Border(new Rectangle(517, 268, 40, 1257)));
                        BorderDark.Add(new Border(new Rectangle(964, 270, 40, 1257)));
                        Trap.Add(new Trap(new Vector2(760, 938), Direction.Left));
                        // The Right-facing trap at X 560 sits on the right edge of the left inner
                        // block (244 + 316 = 560).
                        Trap.Add(new Trap(new Vector2(560, 710), Direction.Right));
                    }
                    break;
                // Level 31 has one Water entry and seven walls, with no teleports, traps or Buttow
                // entries.
                case 31:
                    {
                        Anchor.Position = new Vector2(1028, 588);
                        Money[0].Position = new Vector2(206, 383);
                        Money[1].Position = new Vector2(206, 1613);
                        Money[2].Position = new Vector2(435, 950);
                        // Water appears from level 31 onwards, given only by a position.
                        Water.Add(new Water(new Vector2(811, 700)));
                        Border.Add(new Border(new Rectangle(0, 0, 1532, 194)));
                        Border.Add(new Border(new Rectangle(0, 288, 212, 1760)));
                        Border.Add(new Border(new Rectangle(212, 1776, 380, 272)));
                        Border.Add(new Border(new Rectangle(612, 288, 920, 145)));
                        Border.Add(new Border(new Rectangle(1180, 508, 358, 358)));
                        // This block spans X 788 to 1532 and Y 800 to 1469.
                        Border.Add(new Border(new Rectangle(788, 800, 744, 669)));
                        Border.Add(new Border(new Rectangle(1036, 1528, 172, 520)));
                    }
                    break;
                // Level 32 has two Water entries, two Buttow entries and six walls.
                case 32:
                    {
                        Anchor.Position = new Vector2(163, 430);
                        Money[0].Position = new Vector2(965, 489);
                        Money[1].Position = new Vector2(1150, 1193);
                        Money[2].Position = new Vector2(528, 1577);
                        Water.Add(new Water(new Vector2(622, 550)));
                        Water.Add(new Water(new Vector2(1162, 1458)));
                        // Levels with buttons add them through the Buttow list; several levels add
                        // two to four of them.
                        Buttow.Add(new Buttow(new Vector2(389, 507)));
                        Buttow.Add(new Buttow(new Vector2(1153, 998)));
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 164)));
                        Border.Add(new Border(new Rectangle(0, 292, 152, 480)));
                        Border.Add(new Border(new Rectangle(152, 632, 716, 645)));
                        Border.Add(new Border(new Rectangle(128, 1416, 376, 179)));
                        Border.Add(new Border(new Rectangle(172, 1740, 116, 312)));
                        // This wall spans X 1296 to 1536 and Y 292 to 2048, closing the right side
                        // down to the bottom edge.
                        Border.Add(new Border(new Rectangle(1296, 292, 240, 1756)));
                    }
                    break;
                // Level 33 has two Water entries, two Buttow entries and five walls; its Buttow at
                // (979, 430) is at the same point as the first Buttow of level 34.
                case 33:
                    {
                        Anchor.Position = new Vector2(1068, 513);
                        Money[0].Position = new Vector2(371, 533);
                        Money[1].Position = new Vector2(371, 1033);
                        Money[2].Position = new Vector2(879, 1702);
                        Water.Add(new Water(new Vector2(705, 687)));
                        Water.Add(new Water(new Vector2(382, 1540)));
                        Buttow.Add(new Buttow(new Vector2(550, 1716)));
                        Buttow.Add(new Buttow(new Vector2(979, 430)));
                        Border.Add(new Border(new Rectangle(0, 0, 1532, 212)));
                        Border.Add(new Border(new Rectangle(60, 312, 124, 1732)));
                        Border.Add(new Border(new Rectangle(1236, 312, 296, 628)));
                        Border.Add(new Border(new Rectangle(708, 800, 820, 641)));
                        Border.Add(new Border(new Rectangle(1164, 1544, 192, 504)));
                    }
                    break;
                // Level 34 has two Water entries, two Buttow entries and six walls; the Buttow at
                // (410, 1044) shares X 410 with Money[0] at (410, 802).
                case 34:
                    {
                        Anchor.Position = new Vector2(1214, 351);
                        Money[0].Position = new Vector2(410, 802);
                        Money[1].Position = new Vector2(188, 1095);
                        Money[2].Position = new Vector2(702, 1196);
                        Water.Add(new Water(new Vector2(988, 634)));
                        Water.Add(new Water(new Vector2(419, 1260)));
                        Buttow.Add(new Buttow(new Vector2(979, 430)));
                        Buttow.Add(new Buttow(new Vector2(410, 1044)));
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 171)));
                        Border.Add(new Border(new Rectangle(20, 260, 372, 550)));
                        Border.Add(new Border(new Rectangle(0, 888, 128, 576)));
                        Border.Add(new Border(new Rectangle(64, 1376, 360, 676)));
                        Border.Add(new Border(new Rectangle(1388, 260, 132, 636)));
                        // This wall spans Y 768 to 2076, 28 units past the 2048 bottom edge.
                        Border.Add(new Border(new Rectangle(1108, 768, 280, 1308)));
                    }
                    break;
                // Level 35 has three Water entries, three Buttow entries and seven walls.
                case 35:
                    {
                        Anchor.Position = new Vector2(943, 330);
                        Money[0].Position = new Vector2(935, 703);
                        Money[1].Position = new Vector2(1172, 941);
                        Money[2].Position = new Vector2(319, 1061);
                        Water.Add(new Water(new Vector2(946, 900)));
                        Water.Add(new Water(new Vector2(428, 973)));
                        Water.Add(new Water(new Vector2(1091, 1125)));
                        Buttow.Add(new Buttow(new Vector2(940, 555)));
                        Buttow.Add(new Buttow(new Vector2(225, 934)));
                        Buttow.Add(new Buttow(new Vector2(1293, 1085)));
                        Border.Add(new Border(new Rectangle(0, 0, 1532, 133)));
                        Border.Add(new Border(new Rectangle(52, 216, 380, 527)));
                        Border.Add(new Border(new Rectangle(28, 824, 192, 456)));
                        Border.Add(new Border(new Rectangle(200, 1212, 260, 832)));
                        Border.Add(new Border(new Rectangle(1104, 216, 432, 527)));
                        Border.Add(new Border(new Rectangle(1444, 808, 92, 496)));
                        Border.Add(new Border(new Rectangle(1072, 1212, 384, 836)));
                    }
                    break;
                // Level 36 has three Water entries, three Buttow entries and six walls; the anchor
                // starts low at (300, 1551), and Money[1] and Money[2] share X 1098, 498 apart in
                // Y.
                case 36:
                    {
                        Anchor.Position = new Vector2(300, 1551);
                        Money[0].Position = new Vector2(128, 372);
                        Money[1].Position = new Vector2(1098, 372);
                        Money[2].Position = new Vector2(1098, 870);
                        Water.Add(new Water(new Vector2(381, 553)));
                        Water.Add(new Water(new Vector2(960, 553)));
                        Water.Add(new Water(new Vector2(596, 973)));
                        Buttow.Add(new Buttow(new Vector2(577, 522)));
                        Buttow.Add(new Buttow(new Vector2(432, 1912)));
                        Buttow.Add(new Buttow(new Vector2(909, 1915)));
                        Border.Add(new Border(new Rectangle(0, 0, 1360, 177)));
                        Border.Add(new Border(new Rectangle(4, 288, 120, 620)));
                        Border.Add(new Border(new Rectangle(96, 688, 472, 667)));
                        Border.Add(new Border(new Rectangle(136, 1432, 128, 628)));
                        Border.Add(new Border(new Rectangle(1256, 288, 148, 1756)));
                        Border.Add(new Border(new Rectangle(956, 1032, 404, 318)));
                    }
                    break;
                // Level 37 has three Water entries, three Buttow entries and five walls; Money[1]
                // and Money[2] share Y 1110, and the Buttow at (413, 1114) lies between them in X.
                case 37:
                    {
                        Anchor.Position = new Vector2(398, 412);
                        Money[0].Position = new Vector2(1259, 333);
                        Money[1].Position = new Vector2(238, 1110);
                        Money[2].Position = new Vector2(594, 1110);
                        Water.Add(new Water(new Vector2(979, 910)));
                        Water.Add(new Water(new Vector2(781, 1144)));
                        Water.Add(new Water(new Vector2(594, 1305)));
                        Buttow.Add(new Buttow(new Vector2(981, 332)));
                        Buttow.Add(new Buttow(new Vector2(644, 475)));
                        Buttow.Add(new Buttow(new Vector2(413, 1114)));
                        Border.Add(new Border(new Rectangle(140, 0, 1380, 141)));
                        Border.Add(new Border(new Rectangle(104, 220, 124, 1824)));
                        Border.Add(new Border(new Rectangle(313, 619, 412, 276)));
                        Border.Add(new Border(new Rectangle(1420, 220, 100, 1128)));
                        Border.Add(new Border(new Rectangle(1124, 1184, 316, 864)));
                    }
                    break;
                // Level 38 has one Water entry, three Buttow entries and six walls.
                case 38:
                    {
                        Anchor.Position = new Vector2(1098, 342);
                        Money[0].Position = new Vector2(652, 288);
                        Money[1].Position = new Vector2(893, 610);
                        Money[2].Position = new Vector2(363, 816);
                        Water.Add(new Water(new Vector2(726, 685)));
                        Buttow.Add(new Buttow(new Vector2(853, 308)));
                        Buttow.Add(new Buttow(new Vector2(1095, 627)));
                        Buttow.Add(new Buttow(new Vector2(365, 1044)));
                        Border.Add(new Border(new Rectangle(432, 0, 968, 111)));
                        Border.Add(new Border(new Rectangle(136, 200, 360, 297)));
                        Border.Add(new Border(new Rectangle(128, 592, 88, 1456)));
                        Border.Add(new Border(new Rectangle(1288, 208, 140, 628)));
                        Border.Add(new Border(new Rectangle(720, 836, 712, 594)));
                        Border.Add(new Border(new Rectangle(1216, 1524, 128, 524)));
                    }
                    break;
                // Level 39 is the first level with four Buttow entries; it also has two Water
                // entries, both at X 956, and seven walls.
                case 39:
                    {
                        Anchor.Position = new Vector2(239, 1414);
                        Money[0].Position = new Vector2(948, 306);
                        Money[1].Position = new Vector2(601, 881);
                        Money[2].Position = new Vector2(1284, 1231);
                        Water.Add(new Water(new Vector2(956, 929)));
                        Water.Add(new Water(new Vector2(956, 1492)));
                        Buttow.Add(new Buttow(new Vector2(400, 904)));
                        // The Buttow entries at (400, 904) and (1293, 904) share Y, while (1293,
                        // 904) and (1293, 1447) share X.
                        Buttow.Add(new Buttow(new Vector2(1293, 904)));
                        Buttow.Add(new Buttow(new Vector2(962, 1248)));
                        Buttow.Add(new Buttow(new Vector2(1293, 1447)));
                        Border.Add(new Border(new Rectangle(176, 0, 1360, 110)));
                        Border.Add(new Border(new Rectangle(124, 188, 112, 1873)));
                        Border.Add(new Border(new Rectangle(228, 432, 708, 141)));
                        Border.Add(new Border(new Rectangle(284, 664, 84, 420)));
                        Border.Add(new Border(new Rectangle(156, 1040, 780, 178)));
                        Border.Add(new Border(new Rectangle(1440, 212, 92, 1584)));
                        Border.Add(new Border(new Rectangle(1144, 1688, 388, 368)));
                    }
                    break;
                // Level 40 has two Water entries, four Buttow entries and six walls; its first
                // wall runs the full 2048 height at X 152 to 256.
                case 40:
                    {
                        Anchor.Position = new Vector2(1089, 595);
                        Money[0].Position = new Vector2(765, 84);
                        Money[1].Position = new Vector2(546, 881);
                        Money[2].Position = new Vector2(842, 1219);
                        Water.Add(new Water(new Vector2(585, 131)));
                        Water.Add(new Water(new Vector2(550, 1273)));
                        Buttow.Add(new Buttow(new Vector2(1077, 97)));
                        Buttow.Add(new Buttow(new Vector2(263, 396)));
                        Buttow.Add(new Buttow(new Vector2(550, 709)));
                        Buttow.Add(new Buttow(new Vector2(1035, 1248)));
                        Border.Add(new Border(new Rectangle(152, 0, 104, 2048)));
                        Border.Add(new Border(new Rectangle(1348, 0, 184, 928)));
                        // This block ends at Y 1068 (372 + 696), the same Y at which the bar that
                        // follows ends (812 + 256).
                        Border.Add(new Border(new Rectangle(700, 372, 244, 696)));
                        Border.Add(new Border(new Rectangle(916, 812, 532, 256)));
                        Border.Add(new Border(new Rectangle(1200, 1168, 228, 880)));
                        Border.Add(new Border(new Rectangle(696, 1372, 504, 248)));
                    }
                    break;
                // Level 41 is the first level to combine Water, Buttow, Teleport and Trap entries,
                // with one, two, two and two of them, plus seven walls.
                case 41:
                    {
                        Anchor.Position = new Vector2(924, 1757);
                        Money[0].Position = new Vector2(1280, 814);
                        Money[1].Position = new Vector2(395, 403);
                        Money[2].Position = new Vector2(384, 1396);
                        Water.Add(new Water(new Vector2(809, 413)));
                        Buttow.Add(new Buttow(new Vector2(625, 374)));
                        Buttow.Add(new Buttow(new Vector2(976, 829)));
                        Teleport.Add(new Teleport(new Vector2(370, 945), new Vector2(1177, 279)));
                        End.Add(new End(new Vector2(1152, 267)));
                        Teleport.Add(new Teleport(new Vector2(1119, 974), new Vector2(930, 1742)));
                        End.Add(new End(new Vector2(903, 1732)));
                        Border.Add(new Border(new Rectangle(0, 0, 1536, 203)));
                        Border.Add(new Border(new Rectangle(0, 203, 250, 1848)));
                        Border.Add(new Border(new Rectangle(250, 686, 699, 167)));
                        Border.Add(new Border(new Rectangle(661, 853, 274, 643)));
                        Border.Add(new Border(new Rectangle(922, 1232, 615, 261)));
                        Border.Add(new Border(new Rectangle(1449, 203, 88, 1040)));
                        Border.Add(new Border(new Rectangle(1191, 1476, 91, 582)));
                        // The Right-facing trap at X 250 sits on the right edge of the left wall,
                        // which spans X 0 to 250.
                        Trap.Add(new Trap(new Vector2(250, 1196), Direction.Right));
                        Trap.Add(new Trap(new Vector2(902, 1552), Direction.Up));
                    }
                    break;
                // Level 42 has three Buttow entries, two teleports, seven walls and two traps, and
                // no Water.
                case 42:
                    {
                        Anchor.Position = new Vector2(236, 1680);
                        Money[0].Position = new Vector2(332, 327);
                        Money[1].Position = new Vector2(558, 490);
                        Money[2].Position = new Vector2(541, 1127);
                        Buttow.Add(new Buttow(new Vector2(326, 519)));
                        Buttow.Add(new Buttow(new Vector2(549, 980)));
                        Buttow.Add(new Buttow(new Vector2(892, 1158)));
                        Teleport.Add(new Teleport(new Vector2(1020, 811), new Vector2(342, 870)));
                        End.Add(new End(new Vector2(317, 858)));
                        Teleport.Add(new Teleport(new Vector2(532, 602), new Vector2(1177, 1805)));
                        End.Add(new End(new Vector2(1150, 1795)));
                        Border.Add(new Border(new Rectangle(0, 0, 1534, 118)));
                        Border.Add(new Border(new Rectangle(0, 118, 88, 1246)));
                        // This wall spans X 727 to 870 and Y 118 to 1320, and the bar after it
                        // starts at Y 1320 and also ends at X 870, so the two form one corner.
                        Border.Add(new Border(new Rectangle(727, 118, 143, 1202)));
                        Border.Add(new Border(new Rectangle(88, 1320, 782, 162)));
                        Border.Add(new Border(new Rectangle(118, 1482, 69, 565)));
                        Border.Add(new Border(new Rectangle(870, 653, 596, 47)));
                        Border.Add(new Border(new Rectangle(1345, 700, 88, 1347)));
                        // The Right-facing trap at X 187 sits on the right edge of the wall (118,
                        // 1482, 69, 565), since 118 + 69 = 187.
                        Trap.Add(new Trap(new Vector2(187, 1864), Direction.Right));
                        Trap.Add(new Trap(new Vector2(516, 1576), Direction.Up));
                    }
                    break;
                // Level 43 has one Water entry, three Buttow entries, two teleports, six walls and
                // two traps; both End markers sit at Y 1099.
                case 43:
                    {
                        Anchor.Position = new Vector2(1235, 294);
                        Money[0].Position = new Vector2(601, 324);
                        Money[1].Position = new Vector2(372, 715);
                        Money[2].Position = new Vector2(1046, 1012);
                        Water.Add(new Water(new Vector2(383, 935)));
                        Buttow.Add(new Buttow(new Vector2(381, 537)));
                        Buttow.Add(new Buttow(new Vector2(1221, 1029)));
                        Buttow.Add(new Buttow(new Vector2(985, 1671)));
                        Teleport.Add(new Teleport(new Vector2(1192, 1567), new Vector2(703, 1113)));
                        End.Add(new End(new Vector2(677, 1099)));
                        Teleport.Add(new Teleport(new Vector2(701, 717), new Vector2(377, 1111)));
                        End.Add(new End(new Vector2(351, 1099)));
                        Border.Add(new Border(new Rectangle(0, 0, 1534, 115)));
                        Border.Add(new Border(new Rectangle(0, 115, 99, 1933)));
                        Border.Add(new Border(new Rectangle(677, 508, 719, 107)));
                        Border.Add(new Border(new Rectangle(541, 508, 137, 842)));
                        // This bar spans X 99 to 1397, meeting exactly the left wall that ends at
                        // 99 and the right wall that starts at 1397.
                        Border.Add(new Border(new Rectangle(99, 1353, 1298, 113)));
                        Border.Add(new Border(new Rectangle(1397, 115, 139, 1933)));
                        Trap.Add(new Trap(new Vector2(1198, 1171), Direction.Left));
                        Trap.Add(new Trap(new Vector2(901, 315), Direction.Down));
                    }
                    break;
                // Level 44 has one Water entry, two Buttow entries, two teleports, six walls and
                // two traps; its first Buttow (381, 537) is at the same point as the first Buttow
                // of level 43.
                case 44:
                    {
                        Anchor.Position = new Vector2(271, 1313);
                        Money[0].Position = new Vector2(703, 283);
                        Money[1].Position = new Vector2(1096, 521);
                        Money[2].Position = new Vector2(1105, 1353);
                        Water.Add(new Water(new Vector2(713, 373)));
                        Buttow.Add(new Buttow(new Vector2(381, 537)));
                        Buttow.Add(new Buttow(new Vector2(492, 1641)));
                        Teleport.Add(new Teleport(new Vector2(1122, 1728), new Vector2(291, 730)));
                        End.Add(new End(new Vector2(264, 720)));
                        Teleport.Add(new Teleport(new Vector2(1085, 717), new Vector2(285, 1742)));
                        End.Add(new End(new Vector2(259, 1733)));
                        Border.Add(new Border(new Rectangle(0, 0, 1537, 94)));
                        Border.Add(new Border(new Rectangle(0, 94, 157, 1954)));
                        // This floor spans X 157 to 1371 and Y 2000 to 2057, between the two side
                        // walls.
                        Border.Add(new Border(new Rectangle(157, 2000, 1214, 57)));
                        Border.Add(new Border(new Rectangle(1371, 94, 165, 1954)));
                        Border.Add(new Border(new Rectangle(565, 457, 405, 1168)));
                        // This bar spans X 157 to 1371, meeting both side walls exactly.
                        Border.Add(new Border(new Rectangle(157, 967, 1214, 151)));
                        Trap.Add(new Trap(new Vector2(983, 1796), Direction.Down));
                        Trap.Add(new Trap(new Vector2(684, 169), Direction.Up));
                    }
                    break;
                // Level 45 has one Water entry, four Buttow entries, three teleports and seven
                // walls, and no traps.
                case 45:
                    {
                        Anchor.Position = new Vector2(1254, 1779);
                        Money[0].Position = new Vector2(904, 355);
                        Money[1].Position = new Vector2(1193, 353);
                        Money[2].Position = new Vector2(962, 963);
                        Water.Add(new Water(new Vector2(250, 1526)));
                        Buttow.Add(new Buttow(new Vector2(72, 448)));
                        Buttow.Add(new Buttow(new Vector2(389, 798)));
                        Buttow.Add(new Buttow(new Vector2(240, 1281)));
                        Buttow.Add(new Buttow(new Vector2(1050, 382)));
                        Teleport.Add(new Teleport(new Vector2(224, 150), new Vector2(666, 377)));
                        End.Add(new End(new Vector2(639, 1056)));
                        Teleport.Add(new Teleport(new Vector2(1274, 1056), new Vector2(666, 1059)));
                        End.Add(new End(new Vector2(639, 366)));
                        Teleport.Add(new Teleport(new Vector2(639, 153), new Vector2(97, 1751)));
                        End.Add(new End(new Vector2(71, 1742)));
                        Border.Add(new Border(new Rectangle(0, 0, 1537, 72)));
                        Border.Add(new Border(new Rectangle(0, 72, 74, 1977)));
                        Border.Add(new Border(new Rectangle(71, 2006, 1383, 50)));
                        Border.Add(new Border(new Rectangle(1454, 72, 82, 1976)));
                        Border.Add(new Border(new Rectangle(550, 72, 90, 1404)));
                        // This bar spans X 639 to 1454 and ends where the right wall begins, at X
                        // 1454.
                        Border.Add(new Border(new Rectangle(639, 616, 815, 146)));
                        Border.Add(new Border(new Rectangle(638, 1306, 815, 167)));
                    }
                    break;
                // Level 46 has one Water entry, four Buttow entries, two teleports, two traps and
                // six walls; its Up-facing trap at (684, 169) is at the same point as one in level
                // 44.
                case 46:
                    {
                        Anchor.Position = new Vector2(186, 1819);
                        Money[0].Position = new Vector2(227, 832);
                        Money[1].Position = new Vector2(458, 1062);
                        Money[2].Position = new Vector2(689, 1289);
                        Water.Add(new Water(new Vector2(997, 783)));
                        Buttow.Add(new Buttow(new Vector2(1245, 745)));
                        Buttow.Add(new Buttow(new Vector2(978, 1145)));
                        Buttow.Add(new Buttow(new Vector2(703, 836)));
                        Buttow.Add(new Buttow(new Vector2(224, 1306)));
                        Teleport.Add(new Teleport(new Vector2(301, 244), new Vector2(464, 1194)));
                        End.Add(new End(new Vector2(443, 1200)));
                        Teleport.Add(new Teleport(new Vector2(445, 725), new Vector2(1242, 399)));
                        End.Add(new End(new Vector2(1220, 403)));
                        Trap.Add(new Trap(new Vector2(967, 1332), Direction.Right));
                        Trap.Add(new Trap(new Vector2(684, 169), Direction.Up));
                        Border.Add(new Border(new Rectangle(0, 0, 1537, 80)));
                        Border.Add(new Border(new Rectangle(0, 80, 105, 1968)));
                        // This bar spans Y 515 to 642, and the block after it starts at Y 642 and
                        // ends at X 967 like the bar, so the two meet at a corner.
                        Border.Add(new Border(new Rectangle(105, 515, 862, 127)));
                        Border.Add(new Border(new Rectangle(854, 642, 113, 975)));
                        Border.Add(new Border(new Rectangle(105, 1490, 749, 129)));
                        Border.Add(new Border(new Rectangle(1404, 80, 132, 1968)));
                    }
                    break;
                // Level 47 has one Buttow entry, three teleports, two traps and seven walls; the
                // first and third Teleport starts share X 219, at Y 1353 and 244.
                case 47:
                    {
                        Anchor.Position = new Vector2(252, 825);
                        Money[0].Position = new Vector2(532, 334);
                        Money[1].Position = new Vector2(1171, 586);
                        Money[2].Position = new Vector2(1232, 1694);
                        Buttow.Add(new Buttow(new Vector2(1237, 1895)));
                        Teleport.Add(new Teleport(new Vector2(219, 1353), new Vector2(486, 881)));
                        End.Add(new End(new Vector2(462, 895)));
                        Teleport.Add(new Teleport(new Vector2(720, 778), new Vector2(874, 236)));
                        End.Add(new End(new Vector2(849, 244)));
                        Teleport.Add(new Teleport(new Vector2(219, 244), new Vector2(236, 1787)));
                        End.Add(new End(new Vector2(213, 1797)));
                        Trap.Add(new Trap(new Vector2(851, 403), Direction.Down));
                        Trap.Add(new Trap(new Vector2(692, 1564), Direction.Up));
                        Border.Add(new Border(new Rectangle(0, 0, 1537, 52)));
                        Border.Add(new Border(new Rectangle(0, 52, 124, 1996)));
                        // This bar starts at X 124, exactly where the full-height left wall ends.
                        Border.Add(new Border(new Rectangle(124, 598, 942, 99)));
                        Border.Add(new Border(new Rectangle(933, 700, 129, 501)));
                        Border.Add(new Border(new Rectangle(124, 1157, 804, 105)));
                        Border.Add(new Border(new Rectangle(501, 1261, 956, 226)));
                        Border.Add(new Border(new Rectangle(1415, 52, 121, 1996)));
                    }
                    break;
                // Level 48 has three Buttow entries, one Teleport, two traps and seven walls;
                // Money[1] and Money[2] share Y 1680.
                case 48:
                    {
                        Anchor.Position = new Vector2(189, 271);
                        Money[0].Position = new Vector2(612, 321);
                        Money[1].Position = new Vector2(486, 1680);
                        Money[2].Position = new Vector2(857, 1680);
                        Buttow.Add(new Buttow(new Vector2(850, 555)));
                        Buttow.Add(new Buttow(new Vector2(480, 856)));
                        Buttow.Add(new Buttow(new Vector2(673, 1693)));
                        Teleport.Add(new Teleport(new Vector2(469, 1262), new Vector2(845, 738)));
                        End.Add(new End(new Vector2(823, 746)));
                        Trap.Add(new Trap(new Vector2(822, 803), Direction.Down));
                        Trap.Add(new Trap(new Vector2(528, 128), Direction.Up));
                        Border.Add(new Border(new Rectangle(0, 0, 1537, 50)));
                        Border.Add(new Border(new Rectangle(52, 50, 77, 1996)));
                        Border.Add(new Border(new Rectangle(116, 578, 347, 884)));
                        Border.Add(new Border(new Rectangle(452, 997, 562, 124)));
                        Border.Add(new Border(new Rectangle(1013, 50, 44, 1435)));
                        Border.Add(new Border(new Rectangle(1057, 1440, 350, 44)));
                        Border.Add(new Border(new Rectangle(1360, 1484, 69, 559)));
                    }
                    break;
                // Level 49 has two Water entries, three Buttow entries, two teleports, two traps
                // and five walls; two Buttow entries share X 1113, at Y 310 and 977.
                case 49:
                    {
                        Anchor.Position = new Vector2(714, 1435);
                        Money[0].Position = new Vector2(381, 318);
                        Money[1].Position = new Vector2(755, 318);
                        Money[2].Position = new Vector2(595, 932);
                        Water.Add(new Water(new Vector2(584, 367)));
                        Water.Add(new Water(new Vector2(416, 989)));
                        Buttow.Add(new Buttow(new Vector2(1113, 310)));
                        Buttow.Add(new Buttow(new Vector2(1113, 977)));
                        Buttow.Add(new Buttow(new Vector2(709, 1679)));
                        Teleport.Add(new Teleport(new Vector2(1188, 1397), new Vector2(194, 832)));
                        End.Add(new End(new Vector2(170, 842)));
                        Teleport.Add(new Teleport(new Vector2(1190, 481), new Vector2(183, 1784)));
                        End.Add(new End(new Vector2(162, 1798)));
                        Trap.Add(new Trap(new Vector2(838, 911), Direction.Down));
                        Trap.Add(new Trap(new Vector2(528, 176), Direction.Up));
                        Border.Add(new Border(new Rectangle(0, 0, 1534, 116)));
                        Border.Add(new Border(new Rectangle(0, 116, 162, 1932)));
                        Border.Add(new Border(new Rectangle(151, 498, 826, 234)));
                        Border.Add(new Border(new Rectangle(162, 1104, 1223, 149)));
                        Border.Add(new Border(new Rectangle(1374, 116, 138, 1933)));
                    }
                    break;
                // Level 50 has two Water entries, four Buttow entries, three teleports, seven
                // walls and two traps; its last End at (162, 1798) is the same point as the second
                // End of level 49.
                case 50:
                    {
                        Anchor.Position = new Vector2(700, 996);
                        Money[0].Position = new Vector2(876, 281);
                        Money[1].Position = new Vector2(689, 1222);
                        Money[2].Position = new Vector2(1132, 1365);
                        Water.Add(new Water(new Vector2(601, 315)));
                        Water.Add(new Water(new Vector2(474, 1086)));
                        Buttow.Add(new Buttow(new Vector2(1113, 291)));
                        Buttow.Add(new Buttow(new Vector2(185, 1673)));
                        Buttow.Add(new Buttow(new Vector2(392, 1910)));
                        Buttow.Add(new Buttow(new Vector2(1137, 1767)));
                        Teleport.Add(new Teleport(new Vector2(1119, 942), new Vector2(197, 1137)));
                        End.Add(new End(new Vector2(176, 1142)));
                        Teleport.Add(new Teleport(new Vector2(183, 934), new Vector2(208, 467)));
                        End.Add(new End(new Vector2(183, 478)));
                        // Level 50 reuses the teleport start point (1190, 481) from level 49 with
                        // a slightly different exit.
                        Teleport.Add(new Teleport(new Vector2(1190, 481), new Vector2(183, 1795)));
                        End.Add(new End(new Vector2(162, 1798)));
                        Border.Add(new Border(new Rectangle(0, 0, 1531, 61)));
                        Border.Add(new Border(new Rectangle(0, 61, 69, 1987)));
                        Border.Add(new Border(new Rectangle(532, 438, 270, 292)));
                        // This bar spans X 69 to 1429, meeting exactly the left wall that ends at
                        // 69 and the right wall that starts at 1429.
                        Border.Add(new Border(new Rectangle(69, 719, 1360, 127)));
                        Border.Add(new Border(new Rectangle(870, 845, 96, 636)));
                        Border.Add(new Border(new Rectangle(69, 1388, 801, 94)));
                        Border.Add(new Border(new Rectangle(1429, 61, 91, 1985)));
                        Trap.Add(new Trap(new Vector2(1229, 1185), Direction.Left));
                        Trap.Add(new Trap(new Vector2(580, 176), Direction.Up));
                    }
                    break;
            }
            //给对象赋初始值
            InitFixedObject(level);
        }

        //清理游戏对象
        public static void ClearObject()
        {
            // Every per-level list is emptied here, including BorderDark and TeleportBlue, which
            // only a few levels fill.
            Buttow.Clear();
            // List.Clear keeps each list object and its capacity, so any other reference to these
            // static lists sees the new level's entries once the switch refills them.
            Water.Clear();
            Teleport.Clear();
            End.Clear();
            // Only the lists are emptied here; Anchor, Money, Player and the counters keep their
            // values until the switch and InitFixedObject overwrite them.
            Border.Clear();
            Triangle.Clear();
            BorderDark.Clear();
            TeleportBlue.Clear();
            Trap.Clear();
            // Bubbles are cleared here so that InitFixedObject can add a fresh set of seventy
            // without stacking them on top of the last level's set.
            Bubbles.Clear();
        }

        //初始化固定不动的物体
        public static void InitFixedObject(int level)
        {
            // Runs after the switch has placed the coins, so the saved Y and shadow positions
            // match this level's layout rather than the previous one.
            for (int i = 0; i < Money.Length; i++)
            {
                // The starting Y is kept separately, so that motion applied to Position.Y
                // elsewhere can be measured from this fixed base.
                MoneyPosY[i] = Money[i].Position.Y;
                // The shadow sits 30 units right of and 150 units below the coin, both scaled to
                // the screen; at a scale of 1, a coin at (689, 697) has its shadow at (719, 847).
                MoneyShadowPos[i] = Money[i].Position + new Vector2(30 * GameSettings.SCREEN_SCALE_X, 150 * GameSettings.SCREEN_SCALE_Y);
            }
            // As with the coins, the anchor's base Y is saved after it has been placed for this
            // level.
            AnchorPosY = Anchor.Position.Y;
            // The anchor shadow offset is 10 right and 175 down in unscaled units, so at a scale
            // of 1 an anchor at (694, 372) casts its shadow at (704, 547).
            AnchorShadowPos = Anchor.Position + new Vector2(10 * GameSettings.SCREEN_SCALE_X, 175 * GameSettings.SCREEN_SCALE_Y);
            // A new sailor for every level start, so his turns (which alternate, see
            // Player.UpdateState) and his timers begin the same way each time.
            Player = new Player();
            // The player always starts facing up.
            Player.Direction = Direction.Up;
            // The start point is centred horizontally minus 77 and placed 260 above the bottom,
            // then scaled, plus GameMain.tempRange on Y; with a width of 1536 and a scale of 1, X
            // is 691.
            Player.Position = new Vector2((GameSettings.ScreenWidth / 2 - 77) * GameSettings.SCREEN_SCALE_X,
           ((GameSettings.ScreenHeight - 260) * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange));
            // Every flag that a previous attempt may have set is reset here, so a restarted level
            // begins idle, alive and not moving.
            Player.IsStart = false;
            // Because Player was created just above, these assignments fix the starting values
            // regardless of the defaults that the Player constructor sets.
            Player.IsSpeedUp = false;
            Player.IsStop = false;
            Player.IdleTime = 0;
            Player.CollideNumber = 0;
            Player.StateAnimation = StateAnimation.Idle;
            Player.AnimationNumber = 0;
            Player.IsDie = false;
            // The loop bound of 2 must match the second dimension of T2dLevel.
            for (int i = 0; i < 2; i++)
            {
                // Level textures are loaded lazily and cached per level, so replaying a level
                // reuses them; index is level - 1, so level must be 1 to 50 or this throws
                // IndexOutOfRangeException.
                if (T2dLevel[level - 1, i] == null)
                {
                    // Each level has two map layers, loaded from paths like "Texture/Map/lv7-0"
                    // and "Texture/Map/lv7-1" for level 7.
                    T2dLevel[level - 1, i] = XUIHelper.LoadTexture("Texture/Map/lv" + level + "-" + i);
                }
            }
            // The anchor and coin counters for the run are zeroed in one chained assignment.
            GamePlay.anchorNumber = GamePlay.moneyNumber = 0;
            // The light checkbox is set back to Enabled at every level start.
            LevelManager.boxLight.CurrentState = XUICheckBox.State.Enabled;
            // SwitchNumber is a byte, so it holds values from 0 to 255.
            SwitchNumber = 0;
            //生成气泡
            for (int i = 0; i < 70; i++)
            {
                // Seventy bubbles are spaced 20 units apart in X, from 20 to 1400 unscaled, and
                // start at a random Y between 2048 and 2099, since Random.Next excludes its upper
                // bound; that puts them at or just below the 2048-unit bottom edge that the level
                // walls use.
                Bubbles.Add(new Bubble(new Vector2(20 * (i + 1) * GameSettings.SCREEN_SCALE_X, GameSettings.Random.Next(2048, 2100) * GameSettings.SCREEN_SCALE_Y)));
            }
            // Each level starts fully transparent and in the FadeIn state for the scene
            // transition.
            FadeAlpha = 0f;
            FadeState = TransformEffect.TransformState.FadeIn;
            // On level 1, while the first help mode has not reached End, the fade is skipped by
            // marking it Complete at once, so the help display is not hidden behind a transition.
            if (level == 1 && GamePlay.helpMode[0] != HelpMode.End)
            {
                // Only this help-mode case changes the fade state away from FadeIn.
                FadeState = TransformEffect.TransformState.Complete;
            }
        }

        #endregion
    }
}
