/*
 * Simulates a triangular pulse that travels on a spring (x > 0) toward a junction at x = 0 with a
 * string that runs from x = -l to 0, and animates the reflections and transmissions that follow.
 * Init turns the speed ratio r into the junction ratio rr and caches four piecewise-linear base
 * shapes. Each timer tick advances t and repaints. The paint handler sets up world coordinates.
 * DrawWave shifts copies of the cached shapes by c*t on the spring or r*c*t on the string, and
 * SpringP and RopeP add opposite-moving shapes together by interpolating with SG, SF, RG and RF.
 * Init must run after r and l are set, and ct must be set for the frame before SpringP or RopeP
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Reflection2
{
    public partial class Form1 : Form
    {
       
        private float r = 1;            //波の速さの比=mu1/mu  原点左がひも，右がばね
        /// <summary>
        /// Recomputed in Init whenever r changes and raised to powers by the shape builders for
        /// each further round trip. For example, r = 1 gives 0, so the pulse passes with no
        /// reflection, as the help text says; r = 3 gives 0.5, and large r brings it toward 1.
        /// </summary>
        private float rr;               //(r-1)/(r+1)
        /// <summary>
        /// Scales every slope in SpringF and RopeG; SpringG's incident triangle has a fixed height
        /// of 10 and does not use it.
        /// </summary>
        private float k = 1; //変位の大きさ
        private const float c = 1;      //初期条件内の進行波の振動数
        /// <summary>
        /// Read only as the length of the marker bar drawn at the initial time.
        /// </summary>
        private const float a = 10;     //波束の幅（定数）
        private float t = 0;            //シミュレーション時刻
        private float initt;            //初期時刻
        /// <summary>
        /// Each tick adds 0.2 to t, so a run from t = -5 until c*t reaches xmax = 50 takes about
        /// 275 ticks.
        /// </summary>
        private float dt = 0.2F;
        /// <summary>
        /// Set at the top of DrawWave and read by SpringP and RopeP, so it holds the current
        /// frame's shift only after DrawWave has started.
        /// </summary>
        private float ct;               //初期値関数に代入する値=c*t
        /// <summary>
        /// One comboBox2 unit equals d, so the entry "1" gives l = 10; also the threshold in the
        /// third-case layout tests of SpringF and RopeG.
        /// </summary>
        private  const float d = 10;         //波束の幅（定数）
        private float xmin;             //画面左端のｘ値
        private float xmax;             //画面右端のｘ値
        private float ymin;             //画面下端のｙ値
        private float ymax;             //画面上端のｙ値
        /// <summary>
        /// Pixels per world unit, recomputed on every paint from the picture width.
        /// </summary>
        private float scl;              //表示スケール
        /// <summary>
        /// 1 draws the displacement only, 2 the four moving components only, 3 both.
        /// </summary>
        private int disp = 1;       //変位以外の表示選択
        /// <summary>
        /// Tick sets 2 and disables the start button; only Init brings the state back to 0.
        /// </summary>
        private int status;         //0:INIT  1:RUN  2:STOP
        /// <summary>
        /// Pen widths are in world units, so the scale transform enlarges them; for example 0.8 ×
        /// 5.67 ≈ 4.5 pixels when the picture is 567 pixels wide.
        /// </summary>
        private float springW = 0.8F;    //ばねの太さ
        private float ropeW = 0.4F;      //ひもの太さ
        /// <summary>
        /// Must be positive before Init runs, because the third case of SpringF and RopeG divides
        /// by b = 2l.
        /// </summary>
        private float l;                //ひもの長さ

        /// <summary>
        /// Rebuilt in Init and kept at ct = 0; DrawWave clones them before shifting, so the cached
        /// copies never move.
        /// </summary>
        PointF[] PSpringG;      //ひも自由端入射時のばねの初期形
        PointF[] PSpringF;      //ひも固定端入射時のばねの初期形
        PointF[] PRopeG;        //ひも自由端入射時のひもの初期形
        PointF[] PRopeF;        //ひも固定端入射時のひもの初期形

        public Form1()
        {
            InitializeComponent();
        }

        //ロードイベント
        private void Form1_Load(object sender, EventArgs e)
        {
            // The horizontal span stays fixed at 100 units, and only the vertical extent follows
            // the window's aspect.
            xmin = -50;     //x座標表示範囲 
            xmax = 50;
            // With c = 1, SpringG's triangle, which spans 0 to 20, starts here at 5 to 25, wholly
            // on the spring side.
            initt = -5;     //初期時刻＝波束の中心(u-vg)*t=~a  x=~aにおいてu=vg
            t = initt;

            status = 0;
            r = 1;                    //初期値
            comboBox1.Text = "1";
            // Set before Init, because Init's shape builders read l.
            l = 1 * d;
            comboBox2.Text = "1";
            Init();                   //初期化
        }

        //サイズが変わった時
        private void Form1_Resize(object sender, EventArgs e)
        {
            // The scale is derived from the picture width, and the picture box is anchored on all
            // four sides, so a resize needs a full repaint.
            this.Refresh();
        }

        //表示メニュー選択
        private void MenuItemDisp_Click(object sender, System.EventArgs e)
        {
            // All three checks are cleared first so that exactly one stays checked; any sender
            // other than the first two names falls through to disp = 3.
            MenuItemDisp1.Checked = false;
            MenuItemDisp2.Checked = false;
            MenuItemDisp3.Checked = false;
            if (((ToolStripMenuItem)sender).Name == "MenuItemDisp1")
            {
                disp = 1;
                MenuItemDisp1.Checked = true;
            }
            else if (((ToolStripMenuItem)sender).Name == "MenuItemDisp2")
            {
                disp = 2;
                MenuItemDisp2.Checked = true;
            }
            else
            {
                disp = 3;
                MenuItemDisp3.Checked = true;
            }
            this.Refresh();
        }

        //ヘルプ
        private void MenuItemHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("ばねの片端にひもを結び付け，そこでの波の反射を観察します。\r\nばね側から三角パルス波が入射してきたときの様子を示します。\r\nひもは左側に無限に長いものとしています。\r\n\r\nひもの線密度が小さければ，ひもを伝わる横波の速さは大きくなります。ひもを伝わる波の速さを，ドロップダウンリストで選びます。\r\n\r\nひもとばねの線密度が同じなら，パルスは反射せずに通過します。\r\n\r\nひもの線密度が十分に小さければ，自由端に近い反射が起こります。", "説明"
            , MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //終了
        private void MenuItemEnd_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        //変数初期化
        private void Init()
        {
            // Leaves the timer off and the state at 0, so the next Start begins a fresh run from
            // initt.
            status = 0;
            buttonExe.Text = "スタート";
            buttonExe.Enabled = true;
            t = initt;
            timerAnim.Enabled = false;
            // Must come before the builders, which read rr; RopeF rebuilds RopeG internally, so
            // the same shape is computed twice here.
            rr = (r - 1) / (r + 1);
            PSpringG = SpringG();
            PSpringF = SpringF();
            PRopeG = RopeG();
            PRopeF = RopeF();
            this.Refresh();
        }

        //ひもの波の速さ
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any new ratio discards the running animation through Init.
            r = Convert.ToSingle(comboBox1.Text);
            Init();
        }

        //ひもの長さ
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            l = Convert.ToSingle(comboBox2.Text) * d;
            Init();
        }

        //初期化
        private void buttonInit_Click(object sender, EventArgs e)
        {
            Init();
        }

        //実行
        private void buttonExe_Click(object sender, EventArgs e)
        {
            // Acts as three states: state 0 starts, state 1 toggles between pause and resume, and
            // state 2 does nothing, since Tick has already disabled the button.
            if (status == 0)
            {
                status = 1;
                buttonExe.Text = "停止";
                buttonExe.Enabled = true;
                t = initt;
                timerAnim.Enabled = true;
            }
            else if (status == 1)
            {
                timerAnim.Enabled = !timerAnim.Enabled;
                if (timerAnim.Enabled)
                    buttonExe.Text = "停止";
                else
                    buttonExe.Text = "再開";
            }
        }

        //timeイベント260
        private void timerAnim_Tick(object sender, EventArgs e)
        {
            t += dt;
            // Stops once the right-moving shift c*t reaches the right edge; the run stays stopped
            // until Init.
            if (c * t >= xmax)
            {
                status = 2;
                timerAnim.Enabled = false;       //タイマー停止
                buttonExe.Enabled = false;
            }
            this.Refresh();
        }

        //描画
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            //原点を中心に表示
            ///スケール値とx,y方向移動値を決める
            scl = g.VisibleClipBounds.Width / (xmax - xmin);
            // The vertical range is made symmetric at the same scale as x. For example, a 567×336
            // picture gives scl = 5.67 and ymax = 168 / 5.67 ≈ 29.6.
            ymax = g.VisibleClipBounds.Height / 2 / scl;
            ymin = -ymax;
            g.ScaleTransform(scl, scl);
            // With the default prepend order, this translation is in world units and is applied
            // before the scale, so (xmin, ymin) lands at pixel (0, 0) and the origin at the
            // centre. Screen y grows downward, which is why every shape's Y is negated before
            // drawing.
            g.TranslateTransform(-xmin, -ymin);
            ////背景
            g.Clear(Color.White);
            // Shades the side left of the junction, where the string lies.
            g.FillRectangle(Brushes.LightCyan, xmin, ymin, -xmin, ymax - ymin);
            //線
            Pen p = new Pen(Color.Gray, 0);
            // A pen width of 0 draws one-pixel lines whatever the scale.
            g.DrawLine(p, xmin, 0, xmax, 0);
            g.DrawLine(p, 0, ymin, 0, ymax);

            //〇-〇区間表示
            if (t == initt)
            {
                // Drawn only while t still holds exactly initt, that is, after Init and before the
                // first tick. xaux = 5, so the bar runs from 5 to 15, from the foot of the
                // incident triangle to its peak.
                float xaux = -1 * initt;
                g.DrawLine(p, xaux, 2.5F, xaux + a, 2.5F);
                g.DrawLine(p, xaux, 2.25F, xaux, 2.75F);
                g.DrawLine(p, xaux + a, 2.25F, xaux + a, 2.75F);
                // The font size is enlarged by the same scale transform as the lines.
                Font f = new Font("Times New Roman", 2F, FontStyle.Italic);
                g.DrawString("a", f, Brushes.Gray, xaux + 4, 2.5F);
                f.Dispose();
            }
            p.Dispose();
            DrawWave(g);
        }

        //画面に分布を表示
        private void DrawWave(Graphics g)
        {
            // Must be set before SpringP and RopeP are called below, since they read this field.
            ct = c * t;
            Pen p = new Pen(Color.Blue, 0);
            p.DashStyle = DashStyle.Solid;

            //ひも自由端入射時のばね
            if (disp > 1)       //表示するときだけ以下を実行
            {
                // The four component blocks share one pen and change its colour and dash in turn.
                // This left-moving copy shifts every vertex, including both far ends, because ct
                // stays small next to 9999.
                PointF[] PA = (PointF[])PSpringG.Clone();
                for (int i = 0; i < PA.Length; i++)
                {
                    PA[i].X -= ct;
                    PA[i].Y *= -1;
                }
                p.Color = Color.Blue;
                g.DrawLines(p, PA);
            }

            //ひも固定端入射時のばね
            if (disp > 1)       //表示するときだけ以下を実行
            {
                PointF[] PA = (PointF[])PSpringF.Clone();
                // The loop starts at 1, so this replaced vertex stays at xmax + 1 while the rest
                // move right by ct.
                PA[0] = new PointF(xmax + 1, 0);        //手前の値を入れ替える-見やすくする
                for (int i = 1; i < PA.Length; i++)
                {
                    PA[i].X += ct;
                    PA[i].Y *= -1;
                }
                p.Color = Color.Red;
                g.DrawLines(p, PA);
            }

            //ひも自由端入射時のひも
            if (disp > 1)       //表示するときだけ以下を実行
            {
                PointF[] PA = (PointF[])PRopeG.Clone();
                // Both ±9999 end vertices are left unshifted, so the curve still runs past both
                // edges whatever r*ct is; string shapes move r times faster than spring shapes.
                for (int i = 1; i < PA.Length - 1; i++)   //最後の要素以外
                {
                    PA[i].X -= r * ct;
                    PA[i].Y *= -1;
                }
                p.Color = Color.Green;
                // This dash pattern stays on the pen until the displacement block resets it.
                p.DashPattern = new float[] { 5, 3 };
                g.DrawLines(p, PA);
            }

            //ひも固定端入射時のひも
            if (disp > 1)       //表示するときだけ以下を実行
            {
                PointF[] PA = (PointF[])PRopeF.Clone();
                for (int i = 1; i < PA.Length - 1; i++)
                {
                    PA[i].X += r * ct;
                    PA[i].Y *= -1;
                }
                p.Color = Color.Orange;
                p.DashPattern = new float[] { 5, 3 };
                g.DrawLines(p, PA);
            }

            //ばねP
            if (disp == 1 || disp == 3 )       //変位を表示するときだけ以下を実行
            {
                PointF[] PA = SpringP();         
                // Without this reset, disp = 3 would draw the displacement with the dash pattern
                // left over from the component curves.
                p.DashStyle = DashStyle.Solid;
                p.Width = springW;
                p.Color = Color.Gray;
                p.StartCap = LineCap.Round;             //端を半円
                p.EndCap = LineCap.Round;               //端を半円
                p.LineJoin = LineJoin.Round;            //曲がり角を半円
                g.DrawLines(p, PA);
            }

            //ひもP
            if (disp == 1 || disp == 3)       //変位を表示するときだけ以下を実行
            {
                PointF[] PA = RopeP();         
                // Reuses the gray colour and round caps set by the spring block, which always runs
                // under the same disp test.
                p.Width = ropeW;
                // The round anchor marks the fixed left end of the visible string at x=-l.
                p.StartCap = LineCap.RoundAnchor;
                g.DrawLines(p, PA);
            }
            p.Dispose();
          
        }

        ////////////ひも自由端入射時のばねの初期形 
        private PointF[] SpringG()
        {
            PointF[] PA;

            // Always five vertices in ascending X: a triangle rising from (0, 0) to (10, 10) and
            // back to 0 at 20. The ±9999 ends keep the line across any view and give SG vertices
            // on both sides of any x it is asked about.
            PA = new PointF[5];
            PA[0] = new PointF(-9999, 0);
            PA[1] = new PointF(0, 0);
            PA[2] = new PointF(10, 10);
            PA[3] = new PointF(20, 0);
            PA[4] = new PointF(9999, 0);
            return PA;
        }

        ////////////ひも固定端入射時のばねの初期形 
        private PointF[] SpringF()
        {
            // One round trip on the string covers b, which takes b/r time at string speed, so
            // pulses leaking back into the spring are spaced b/r apart. Vertices go from 9999 down
            // through 0 into negative X because this shape moves right.
            float b = 2 * l;                // 端からの距離-つねにxを引くと見やすい
            float e = b / r;           //透過する場合の周期
            float rx = r + 1;
            int n;
            PointF[] PA;

            //////ひもにかかるパルスの周期が重ならない場合
            if (l >= r * 10)
            {
                n = 10;
                PA = new PointF[3 * n + 3];
                PA[0] = new PointF(9999, 0);
                PA[1] = new PointF(0, 0);

                float x = 0;
                int u1 = 1;
                for (int j = 1; j <= n; j++)
                {
                    float y;
                    if (j == 1)
                        y = -1 * rr * k;
                    else if (r == 1 && j == 2)
                        y = r * k;
                    else
                    {
                        // Worked example for r = 3 (rr = 0.5): j = 1 gives slope -0.5 and peak +5;
                        // j = 2 gives slope 0.75 and peak -7.5; j = 3 gives 0.375 and peak -3.75.
                        // These are heights before the screen flip.
                        y = (4 * r * k) / (rx *rx)* (float)Math.Pow(rr, j - 2);
                    }

                    // Here x is the running displacement, not a position: each step adds a slope
                    // times the segment width, such as -y over a 10-unit rise.
                    x += -y * 10;
                    u1++;
                    PA[u1] = new PointF(-b * (j - 1) / r - 10, x);
                    x += y * 10;
                    u1++;
                    PA[u1] = new PointF(-b * (j - 1) / r - 20, x);
                    u1++;
                    PA[u1] = new PointF(-b * j / r, x);
                }
                PA[3 * n + 2] = new PointF(-9999, 0);
                return PA;
            }

            //////ひもにかかるパルスの周期が1つ場合
            else if (b >= r * 10)
            {
                n = 12;
                PA = new PointF[3 * n + 5];
                PA[0] = new PointF(9999, 0);
                PA[1] = new PointF(0, 0);

                float x = 0;
                float y = -1 * rr * k;
                x += -y * 10;
                PA[2] = new PointF(-10, x);
                y = (rr)*k;
                x += y * (10 - b / r);
                PA[3] = new PointF(-b / r, x);
                y = ((r * r) + 4 * r - 1) / (rx * rx) * k;
                x += y * (b / r - 20);
                PA[4] = new PointF(-20, x);
                int u1 = 4;  //0-1
                for (int j = 1; j <= n; j++)
                {
                    y = (4 * r * k) / (rx * rx) * (float)Math.Pow(rr, j - 1);
                    x += y * (10 - b / r);
                    u1++;
                    PA[u1] = new PointF(-j * b / r - 10, x);
                    y = -y;
                    x += y * (10 - b / r);
                    u1++;
                    PA[u1] = new PointF(-(j + 1) * b / r, x);
                    y = -((8 * r * k) / (rx * rx * rx)) * (float)Math.Pow(rr, j - 1); 
                    x += y *(b / r - 20);
                    u1++;
                    PA[u1] = new PointF(-j * b / r - 20, x);
                }
                PA[3 * n + 4] = new PointF(-9999, 0);
                return PA;
            }

            //////ひもにかかるパルスの周期が2つ以上の場合
            else
            {
                // Used when l < 5r, where several pulses overlap. n counts them and m = 10n tail
                // blocks are added. Example: r = 10, l = 10 gives b = 20, n = ceil(100/20) = 5 and
                // m = 50; since (2n-1)l/r = 9 < 10, the else layout is used, with 3n + 3m + 6 =
                // 171 vertices.
                n = (int)Math.Ceiling(r * 10 / b);    //ひもに何枚のパルスがかかっているか
                int m = (int)(2 * xmax / 10) * n;
                if ((2 * n - 1) * l / r >= d)               //先頭の2つのパルスがひもに分離できるとき
                    PA = new PointF[3 * n + 3 * m + 5];
                else
                    PA = new PointF[3 * n + 3 * m + 6];
                PA[0] = new PointF(9999, 0);
                PA[1] = new PointF(0, 0);
                //ひもにすべてがかかる場合のばねの形
                float x = 0;
                // Fills PA[2..n], then PA[n+1], then pairs up to PA[3n-1], so each index is
                // written once and the branch below continues from PA[3n] to the final end vertex.
                for (int j = 1; j < n; j++)
                {
                    float y;
                    if (r == 1)
                        y = 0;
                    else
                        y = (float)(k * (1 - (rr + 1) * Math.Pow(rr, j - 1)));
                    x -=  y *b/r;
                    PA[j + 1] = new PointF(-b  * j / r, x);
                }
                float a1 = (float)(k * (1 - (rr + 1) * Math.Pow(rr, n - 1)));
                x -= a1 * (10 - b * (n - 1) / r);
                PA[n + 1] = new PointF(-10, x);
                for (int j = 1; j < n; j++)
                {
                    float a2 = (float)Math.Pow(rr, j - 1);
                    float a3 = (float)Math.Pow(rr, n + j - 2);
                    float y = k * ((rr + 1) * (2 * a2 - a3) - 1);
                    x += -y * (b * n / r - 10);
                    PA[n + 2 * j] = new PointF(-(n + j - 1) * b / r, x);
                    y = k * ((rr + 1) * (2 * a2 - rr * a3) - 1);
                    x += -y * (10 - b * (n - 1) / r);
                    PA[n + 2 * j + 1] = new PointF(-10 - j * b / r, x);
                }
                //ひもの先頭が1枚目の終わりで切れているとき以下を実行
                if ((2 * n - 1) * l / r >= d)               
                {
                    float b2 = (float)Math.Pow(rr, n - 1);
                    float b3 = (float)Math.Pow(rr, 2 * n - 2);
                    float y = k * ((rr + 1) * (2 * b2 - b3) - 1);
                    x += -y * (10 - b * (n - 1) / r);
                    PA[3 * n] = new PointF(-20, x);
                    float a4 = (float)Math.Pow(rr, n - 1);
                    for (int i = 1; i <= m + 1; i++)
                    {
                        float a5 = (float)Math.Pow(rr, i - 1);
                        y = ((1 + rr) * a5 * ((2 * a4 - a4 * a4) - 1)) * k;
                        x += -y * ((2 * n - 1) * b / r - 20);
                        PA[3 * n + 3 * i - 2] = new PointF(-(2 * n + i - 2) * b / r, x);
                        y = ((1 + rr) * a5 * ((2 * a4 - a4 * a4 * rr) - 1)) * k;
                        x += -y * (10 - b * (n - 1) / r);
                        PA[3 * n + 3 * i - 1] = new PointF(-(n + i - 1) * b / r - 10, x);
                        y = ((1 + rr) * a5 * (2 * a4 * rr - a4 * a4 * rr - 1)) * k;
                        x += -y * (10 - b * (n - 1) / r);
                        PA[3 * n + 3 * i] = new PointF(-i * b / r - 20, x); 
                    }
                }

                //ひもの先頭が1枚目の途中で切れているとき以下を実行
                else
                {

                    float a2 = (float)Math.Pow(rr, n - 1);
                    float a3 = (float)Math.Pow(rr, 2 * n - 2);
                    float y = ((rr + 1) * (2 * a2 - a3) - 1) * k;
                    x += -y * (n * b / r - 10);
                    PA[3 * n] = new PointF(-(2 * n - 1) * b / r, x);
                    y = ((rr + 1) * (2 * a2 - rr * a3) - 1) * k;
                    x += -y * (20 - (2 * n - 1) *b / r);
                    PA[3 * n + 1] = new PointF(-20, x);
                    float a4 = (float)Math.Pow(rr, n - 1);
                    for (int i = 0; i <= m; i++)
                    {
                        float a5 = (float)Math.Pow(rr, i);
                        y = ((1 + rr) * a5 * ((2 * a4 - a4 * a4 * rr) - 1)) * k;
                        x += -y * (n * e - 10);
                        PA[3 * n + 3 * i + 2] = new PointF(-(n + i) * e - 10, x);
                        y = ((1 + rr) * a5 * ((2 * a4 * rr - a4 * a4 * rr) - 1)) * k;
                        x += -y * (n * e - 10);
                        PA[3 * n + 3 * i + 3] = new PointF(-(2 * n + i) * e, x);
                        y = ((1 + rr) * a5 * ((2 * a4 * rr - a4 * a4 * rr * rr) - 1)) * k;
                        x += -y * (20 - (2 * n - 1) * e);
                        PA[3 * n + 3 * i + 4] = new PointF(-(i + 1) * e - 20, x);
                    }
                }
                // Closes the line at the far left so that SF finds a vertex below any x on screen.
                PA[PA.Length - 1] = new PointF(-9999, 0);
                return PA;
            }
              
        }

        ////////////ひも自由端入射時のひもの初期形 
        private PointF[] RopeG()
        {
             
            // The string-side counterpart, with X ascending from 0; it moves left at r*c. Each
            // pulse rises over r*10 and falls over r*10 because the string carries waves r times
            // faster, and pulses repeat every b = 2l.
            float b = 2 * l;                //データ作成時はつねにbを引く
            float e = b / r;           //透過する場合の周期
            float rx = r + 1;
            int n;
            PointF[] PA;

            //////ひもにかかるパルスの周期が重ならない場合
            if (l >= r*10)
            {
                n = 10;
                PA = new PointF[3 * n + 3];
                PA[0] = new PointF(-9999, 0);
                PA[1] = new PointF(0, 0);

                float x = 0;
                int u1 = 1;
                for (int j = 1; j <= n; j++)
                {
                    float y;
                    if (r == 1)
                    {
                        if (j == 1)
                            y = k;
                        else
                            y = 0;
                    }
                    else
                    {
                        // For r = 1 the general formula would divide by r - 1 = 0, so that case
                        // gives a single pulse of height 10 and then nothing. For r = 3: j = 1
                        // gives slope 0.5 and peak 15 over a 30-unit rise, and j = 2 gives 0.25
                        // and peak 7.5.
                        y = (2 * k) / (r - 1) * (float)Math.Pow(rr, j);
                    }
                    x += y * r *10;
                    u1++;
                    PA[u1] = new PointF(b * (j - 1) + r * 10, x);
                    x -= y * r * 10;
                    u1++;
                    PA[u1] = new PointF(b * (j - 1) + 2 * r * 10, x);
                    u1++;
                    PA[u1] = new PointF(b * j, x);
                }
                PA[3 * n + 2] = new PointF(9999, 0);
                return PA;
            }

            //////ひもにかかるパルスの周期が1つ場合
            else if (b >= r*10)
            {
                // The same overlap case as SpringF's second branch, with 12 repeated blocks and 41
                // vertices.
                n = 12;
                PA = new PointF[3 * n + 5];
                PA[0] = new PointF(-9999, 0);
                PA[1] = new PointF(0, 0);

                float x = 0;
                float y = (2 * k / rx);
                x += y * r *10;
                PA[2] = new PointF(r * 10, x);
                y = (-2 * k / rx);
                x += y * (b - r * 10);
                PA[3] = new PointF(b, x);
                y = (-4 * k / (rx * rx));
                x += y * (2 * r * 10 - b);
                PA[4] = new PointF(2 * r * 10, x);
                int u1 = 4;  //0-1
                for (int j = 1; j <= n; j++)
                {
                    y = (2 * k / rx) * (float)Math.Pow(rr, j);
                    x += y * (b - r * 10);
                    u1++;
                    PA[u1] = new PointF(j * b + r * 10, x);
                    y = -y;
                    x += y * (b - r * 10);
                    u1++;
                    PA[u1] = new PointF((j + 1) * b, x);
                    y = (-4 * k / (rx * rx)) * (float)Math.Pow(rr, j);
                    x += y * (2 * r * 10 - b);
                    u1++;
                    PA[u1] = new PointF(j * b + 2 * r * 10, x);
                }
                PA[3 * n + 4] = new PointF(9999, 0);
                return PA;
            }

            //////ひもにかかるパルスの周期が2つ以上の場合
            else
            {
                // ceil(10/e) equals ceil(10r/b), the same pulse count SpringF uses, and m = 10n.
                n = (int)Math.Ceiling((10 / e));    //ひもに何枚のパルスがかかっているか
                int m = (int)(2 * xmax / 10) * n;
                if ((2 * n - 1) * l / r >= d)               //先頭の2つのパルスがひもに分離できるとき
                    PA = new PointF[3 * n + 3 * m + 5];
                else
                    PA = new PointF[3 * n + 3 * m + 6];
                PA[0] = new PointF(-9999, 0);
                PA[1] = new PointF(0, 0);
                //ひもにすべてがかかる場合のひも
                float x = 0;
                for (int j = 1; j < n; j++)
                {
                    float ax = (float)Math.Pow(rr, j);
                    float y = k * (1 - ax);
                    x += y * b;
                    PA[j + 1] = new PointF(b * j , x);
                }
                float a1 = (float)(k * (1 - Math.Pow(rr, n)));
                x += a1 * (10 * r - b * (n - 1));
                PA[n + 1] = new PointF(r * 10, x);
 
                for (int j = 1; j < n; j++)
                {
                    float a2 = (float)Math.Pow(rr, j);
                    float a3 = (float)Math.Pow(rr, n + j - 1);
                    float y = k * (2 * a2 - a3 - 1);
                    x += y * (n * b - r * 10);
                    PA[n + 2 * j] = new PointF((n + j - 1) * b, x);
                    y = k * (2 * a2 - a3 * rr - 1);
                    x += y * (r * 10 - (n - 1) * b);
                    PA[n + 2 * j + 1] = new PointF(r * 10 + j * b, x);
                }
                //ひもの先頭が1枚目の終わりで切れているとき以下を実行
                if ((2 * n - 1) * l / r >= d)               
                {
                    float b2 = (float)Math.Pow(rr, n);
                    float b3 = (float)Math.Pow(rr, 2 * n - 1);
                    float y = k * (2 * b2 - b3 - 1);
                    x += y * ( r*10 - (n - 1) * b);
                    PA[3 * n] = new PointF(2 * r * 10, x);

                    float a4 = (float)Math.Pow(rr, n - 1);
                    for (int i = 0; i <= m; i++)
                    {
                        float a5 = (float)Math.Pow(rr, i + 1);
                        y = (  a5* (2 * a4 - a4 * a4 - 1)) * k;
                        x += y * ((2 * n - 1) * b - 2*r * 10);
                        PA[3 * n + 3 * i + 1] = new PointF((2 * n + i - 1) * b, x);
                        y = (a5 * (2 * a4 - a4 * a4 * rr - 1)) * k;
                        x += y * (r * 10 - (n - 1) * b);
                        PA[3 * n + 3 * i + 2] = new PointF((n + i) * b + r*10, x);
                        y = ( a5 * (2 * a4 * rr - a4 * a4 * rr - 1)) * k;
                        x += y * (r * 10 - (n - 1) * b);
                        PA[3 * n + 3 * i + 3] = new PointF((i + 1) * b + 2 * r * 10, x);
                    } 
                }
                //ひもの先頭が1枚目の途中で切れているとき以下を実行
                else
                {
                    float a2 = (float)Math.Pow(rr, n);
                    float a3 = (float)Math.Pow(rr, 2 * n - 1);
                    float y = k * (2 * a2 - a3 -1);
                    x += y * (n * b - r * 10);
                    PA[3 * n] = new PointF((2 * n - 1) * b , x);
                    y = k * (2 * a2 - rr*a3 - 1);
                    x += y * (2 * r * 10 - (2 * n - 1) * b);
                    PA[3 * n + 1] = new PointF(2 * r * 10, x);

                    float a4 = (float)Math.Pow(rr, n - 1);
                    for (int i = 0; i <= m; i++)
                    {
                        float a5 = (float)Math.Pow(rr, i + 1);
                        y = (  a5 * (2 * a4 - a4 * a4 *rr - 1)) * k;
                        x += y * (n * e - 10) * r;
                        PA[3 * n + 3 * i + 2] = new PointF(((n + i ) * e +10)*r, x);
                        y = (a5 * (2 * a4 * rr - a4 * a4 * rr - 1)) * k;
                        x += y * (n * e - 10) * r;
                        PA[3 * n + 3 * i + 3] = new PointF((2 * n + i)* e *r, x);
                        y = (a5 * (2 * a4 * rr - a4 * a4 * rr * rr - 1)) * k;
                        x += y * (20 - (2 * n-1) * e) * r;
                        PA[3 * n + 3 * i + 4] = new PointF(((i  + 1) * e + 20) * r, x);
                    }
                }
                // Closes the line far to the right so that RG finds a vertex above any x on
                // screen.
                PA[PA.Length - 1] = new PointF(9999, 0);
                return PA;
            }
        }

        ////////////ひも固定端入射時のひもの初期形 
        private PointF[] RopeF()
        {
            // b is 2l, so X → -2l - X mirrors the shape about x=-l, the fixed end of the string.
            // Y is negated to match the left-moving copy.
            float b = 2 * l;
            PointF[] PA1, PA2;

            //ひも自由端入射時の初期型を作成
            PA1 = RopeG();

            //それを左右逆転
            PA2 = new PointF[PA1.Length];
            // Negating X turns RopeG's ascending order into descending order, which RF's scan and
            // RopeP's walk from the end depend on.
            for (int i = 0; i < PA1.Length; i++)
                PA2[i] = new PointF(-1 * b - PA1[i].X, -PA1[i].Y);
            return PA2;
        }


        ///////バネの実形を返す
        private float SG(float x)
        {
            // Interpolates linearly on a fresh SpringG array between the first vertex at or right
            // of x and the one before it; x must exceed the first vertex's X. For example, SG(5) =
            // (5·10 + 5·0)/10 = 5, SG(15) = 5 and SG(-3) = 0.
            float x1 = 0;
            float y1 = 0;
            float x2 = 0;
            float y2 = 0;
            PointF[] P = SpringG();
            int u1 = 0;
            while (u1 < P.Length)                  //配列要素数
            {
                if (x <= P[u1].X)
                {
                    x1 = P[u1 - 1].X;
                    y1 = P[u1 - 1].Y;
                    x2 = P[u1].X;
                    y2 = P[u1].Y;
                    break;
                }
                u1++;
            }
            return (((x - x1) * y2 + (x2 - x) * y1) / (x2 - x1));
        }

        /// <summary>
        /// Works like SG, but on SpringF's descending vertices: it scans from the right for the
        /// first vertex at or left of x and pairs it with the vertex to its right, so x must be
        /// below the first vertex's X.
        /// </summary>
        private float SF(float x)
        {
            float x1 = 0;
            float y1 = 0;
            float x2 = 0;
            float y2 = 0;
            PointF[] P = SpringF();
            int u1 = 0;
            while (u1 < P.Length)                  //配列要素数
            {
                if (x >= P[u1].X)
                {
                    x1 = P[u1].X;
                    y1 = P[u1].Y;
                    x2 = P[u1 - 1].X;
                    y2 = P[u1 - 1].Y;
                    break;
                }
                u1++;
            }
            return (((x - x1) * y2 + (x2 - x) * y1) / (x2 - x1));
        }

        ///////ひもの実形を返す
        private float RG (float x)     // 0<=xの値を入力
        {
            // Works like SG, but on a fresh RopeG array in ascending order.
            float x1 = 0;
            float y1 = 0;
            float x2 = 0;
            float y2 = 0;
            PointF[] P = RopeG();
            int u1 = 0;
            while (u1 < P.Length)                  //配列要素数
            {
                if (x <= P[u1].X)
                {
                    x1 = P[u1 - 1].X;
                    y1 = P[u1 - 1].Y;
                    x2 = P[u1].X;
                    y2 = P[u1].Y;
                    break;
                }
                u1++;
            }
            return (((x - x1) * y2 + (x2 - x) * y1) / (x2 - x1));
        }
        /// <summary>
        /// Works like SF, but on a fresh RopeF array in descending order.
        /// </summary>
        private float RF(float x)      //0>=xの値を入力
        {
            float x1 = 0;
            float y1 = 0;
            float x2 = 0;
            float y2 = 0;
            PointF[] P = RopeF();
            int u1 = 0;
            while (u1 < P.Length)                  //配列要素数
            {
                if (x >= P[u1].X)
                {
                    x1 = P[u1].X;
                    y1 = P[u1].Y;
                    x2 = P[u1 - 1].X;
                    y2 = P[u1 - 1].Y;
                    break;
                }
                u1++;
            }
            return (((x - x1) * y2 + (x2 - x) * y1) / (x2 - x1));
        }

        //////ばねPのデータ
        private PointF[] SpringP()
        {
            // Gives the total spring displacement for x > 0 at the current ct, as a polyline with
            // ascending X.
            PointF[] PS1 = SpringF();
            PointF[] PS2 = SpringG();

            List<PointF> A = new List<PointF>();
            // At the junction, each shape is sampled in its own frame: the right-moving SpringF at
            // -ct and the left-moving SpringG at +ct.
            A.Add(new PointF(0, -SF(-ct) - SG(ct)));  
            // Starts at the last real vertex, which is the leftmost; each decrement moves one
            // vertex to the right.
            int u1 = PS1.Length-2;
            int v1 = 1;
            // Skips vertices that have moved to x ≤ 0, since those lie on the string side.
            while (PS1[u1].X + ct <= 0)
                u1--;
            while (PS2[v1].X - ct <= 0)
                v1++;
            // Merges the two vertex lists by screen X; the end vertices at 9999 ± ct lie beyond
            // every real vertex, so each side stops there and the loop ends when both have
            // arrived.
            while (u1 > 0 || v1 < PS2.Length-1)
            {
                float x = PS1[u1].X + ct;
                float x2 = PS2[v1].X - ct;
                if (x < x2)
                {
                    // At each vertex of one shape, adds the other shape's value at that point,
                    // converted to its frame. All kinks of both shapes then appear in the result,
                    // so straight segments between them are exact sums.
                    float yval = PS1[u1].Y + SG(x + ct);
                    A.Add(new PointF(x, -yval));
                    u1--;
                }
                else
                {
                    float yval = PS2[v1].Y + SF(x2 - ct);
                    A.Add(new PointF(x2, -yval));
                    v1++;
                }
            }
            A.Add(new PointF(9999, 0));
            return A.ToArray();
        }

        //////ひもPのデータ
        private PointF[] RopeP()
        {
            // Does the same for the string between the fixed end at -l and the junction, with
            // shifts of r*ct.
            PointF[] PS1 = RopeF();
            PointF[] PS2 = RopeG();

            List<PointF> A = new List<PointF>();
            // The fixed end always has zero displacement.
            A.Add(new PointF(-l, 0));
            int u1 = PS1.Length-2;
            int v1 = 1;
            // Skips vertices that have moved to or past the fixed end.
            while (PS1[u1].X + r * ct <= -l)
                u1--;
            while (PS2[v1].X - r * ct <= -l)
                v1++;
            float x = PS1[u1].X + r * ct;
            float x2 = PS2[v1].X - r * ct;
            // Ends once both next vertices are at or right of the junction, so every added point
            // has X < 0.
            while (x < 0 || x2 < 0)
            {
                if (x < x2)
                {
                    float yval = PS1[u1].Y + RG(x + r * ct);
                    A.Add(new PointF(x, -yval));
                    u1--;
                }
                else
                {
                    if (x2 < 0)
                    {
                        float yval = PS2[v1].Y + RF(x2 - r * ct);
                        A.Add(new PointF(x2, -yval));
                        v1++;
                    }
                }
                // Both candidates are recomputed after an index moves.
                x = PS1[u1].X + r * ct;
                x2 = PS2[v1].X - r * ct;
            }
            // Closes at the junction with the same two-component sum used at x = 0.
            A.Add(new PointF(0, -RF(-r * ct) - RG(r * ct)));

            return A.ToArray();
        }

        // ｎ番目のパルスが固定端に到達するのに要する時間(t_n)，到達時刻(t_n +　p_n)と，到達位置のx座標(x_n)を返す 
        private float[] d1(int n)
        {
            float[] P = new float[2];
            float x1 = 1;       //波束の幅の半分
            // Computed before the n == 0 test, but used only when n ≥ 1.
            float rr1 = (float)Math.Pow(rr, n - 1);
            if (n == 0) 
            { 
                P[1] = 0;  
                P[0] = 0; 
            }
            else
            {
                // Example for r = 1 (rr = 0): n = 1 gives Pow(0, 0) = 1, so P[1] = 0 and P[0] = 0;
                // n = 2 gives P[1] = 1 and P[0] = 2l.
                P[1] = x1 * (1 - 2 * r / (r + 1) * rr1);
                P[0] = 2 * x1 * l * (1 - (r + 2 * n - 1) / (r + 1) * rr1) ;
            }
            return P;
        }

    }
}
