/*
 * Tests drive a shown Form1 through its named controls and through reflection on private members.
 * They pick wave speed and string length in the combo boxes and advance time by calling the
 * private timerAnim_Tick handler directly, so time moves without waiting for the timer. They then
 * render pictureBox1 into a bitmap, and either read back the private SpringP/RopeP polylines or
 * sample pixels. Each test builds and shows a fresh form in the constructor and disposes it
 * afterwards. Expected values come from hand-worked sums for a pulse partly reflected where spring
 * meets string and inverted at the string's fixed end.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// フォームはひとつずつ順に動かす
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reflection2.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Binding flags for Form1's private instance members, shared by every reflection accessor
        /// below.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Form1 form = new Form1();      //Program と同じく Form1 を作って表示する

        public Form1Tests() { form.Show(); }
        public void Dispose() { form.Dispose(); }

        Button Exe => (Button)form.Controls["buttonExe"];
        /// <summary>
        /// Evaluated on each access, so it always reads the form's current timer field.
        /// </summary>
        Timer TimerAnim => (Timer)typeof(Form1).GetField("timerAnim", Private).GetValue(form);
        /// <summary>
        /// Simulation time; each handler call adds 0.2, and the start and reset value is -5.
        /// </summary>
        float T => (float)typeof(Form1).GetField("t", Private).GetValue(form);

        /// <summary>
        /// Checks top-level menu items first, then the drop-down under 表示; a name found in neither
        /// yields null.
        /// </summary>
        ToolStripMenuItem Menu(string name) =>
            (ToolStripMenuItem)(form.MainMenuStrip.Items[name] ??
                ((ToolStripMenuItem)form.MainMenuStrip.Items["表示ToolStripMenuItem"]).DropDownItems[name]);

        //ひもの波の速さ・ひもの長さをドロップダウンリストで選ぶ
        void Choose(string speed, string length)
        {
            var c1 = (ComboBox)form.Controls["comboBox1"];
            var c2 = (ComboBox)form.Controls["comboBox2"];
            // IndexOf gives -1 for an absent entry, which just clears the selection rather than
            // throwing.
            c1.SelectedIndex = c1.Items.IndexOf(speed);
            c2.SelectedIndex = c2.Items.IndexOf(length);
        }

        //タイマー自身の Tick ハンドラで時刻を進める（1回 0.2）
        void Tick(int count)
        {
            // Calling the handler synchronously makes time deterministic: 150 calls add 30, taking
            // t from -5 to 25.
            MethodInfo tick = typeof(Form1).GetMethod("timerAnim_Tick", Private);
            for (int i = 0; i < count; i++)
                tick.Invoke(form, new object[] { TimerAnim, EventArgs.Empty });
        }

        //pictureBox1 の Paint で描かれた絵
        Bitmap Picture()
        {
            Control pb = form.Controls["pictureBox1"];
            var bmp = new Bitmap(pb.Width, pb.Height);
            // Rendering runs the box's painting, which is what the Drawn helper relies on to
            // refresh the drawn state.
            pb.DrawToBitmap(bmp, new Rectangle(0, 0, pb.Width, pb.Height));
            return bmp;
        }

        //描かれた変位の折れ線（SpringP または RopeP，y は画面向きに反転済み）
        PointF[] Drawn(string method)
        {
            Picture().Dispose();        //描画で ct が現在の t になる
            return (PointF[])typeof(Form1).GetMethod(method, Private).Invoke(form, null);
        }

        //折れ線の x における変位（上向き正）
        static float Y(PointF[] line, float x)
        {
            // Finds the first segment whose x-range contains x, ends included, and interpolates
            // linearly. Vertical segments are skipped to avoid dividing by zero. The sign flip
            // turns screen-down y into upward displacement, e.g. p=(10,-8), q=(20,-12), x=15 gives
            // -(-8 + (-4)(5)/10) = 10.
            for (int i = 1; i < line.Length; i++)
            {
                PointF p = line[i - 1], q = line[i];
                if ((x - p.X) * (x - q.X) <= 0 && p.X != q.X)
                    return -(p.Y + (q.Y - p.Y) * (x - p.X) / (q.X - p.X));
            }
            // Reached when x lies outside every segment of the line.
            throw new ArgumentOutOfRangeException(nameof(x));
        }

        //画面座標（x = -50…50 が幅いっぱい，y は下向き）の点のまわりに線があるか
        static bool Inked(Bitmap bmp, float x, float y)
        {
            // Maps world x from -50 to 50 across the bitmap width; with width 500, scl = 5, so
            // (15, -10) lands at px 325, py = height/2 - 50.
            float scl = bmp.Width / 100F;
            int px = (int)((x + 50) * scl), py = (int)(y * scl + bmp.Height / 2F);
            // The 3×3 neighbourhood tolerates rounding of line positions; GetPixel throws outside
            // the bitmap, so callers pick interior points.
            for (int i = px - 1; i <= px + 1; i++)
                for (int j = py - 1; j <= py + 1; j++)
                    if (bmp.GetPixel(i, j).ToArgb() != Color.White.ToArgb())
                        return true;
            return false;
        }

        static int Count(Bitmap bmp, Func<Color, bool> match)
        {
            int n = 0;
            for (int i = 0; i < bmp.Width; i++)
                for (int j = 0; j < bmp.Height; j++)
                    if (match(bmp.GetPixel(i, j)))
                        n++;
            return n;
        }

        /// <summary>
        /// At t = -5, the spring pulse is a height-10 triangle from x 5 to 25, and the string runs
        /// from its fixed end at -10 to the junction at 0.
        /// </summary>
        [Fact]
        public void Start_ShowsIncomingPulseOnTheSpringAndTheStringBesideIt()
        {
            Assert.Equal("ひもによる疑似自由端", form.Text);
            Assert.Equal("スタート", Exe.Text);

            PointF[] spring = Drawn("SpringP");
            Assert.Equal(0, Y(spring, 5), 3);
            Assert.Equal(10, Y(spring, 15), 3);
            Assert.Equal(0, Y(spring, 25), 3);
            PointF[] rope = Drawn("RopeP");
            Assert.Equal(new PointF(-10, 0), rope.First());
            Assert.Equal(0, rope.Last().X);

            using (Bitmap bmp = Picture())
            {
                // Just left of centre (the string side) the background is LightCyan, and just
                // right it is white.
                Assert.Equal(Color.LightCyan.ToArgb(), bmp.GetPixel(bmp.Width / 2 - 3, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(bmp.Width / 2 + 3, 5).ToArgb());
                Assert.True(Inked(bmp, 15, -10));      //パルスの頂点
                Assert.False(Inked(bmp, 35, -10));
                Assert.True(Inked(bmp, 10, 2.5F));     //〇-〇区間 a
            }
        }

        [Fact]
        public void StringSpeed_EqualSpeedsReflectNothing_ThreeTimesReflectsHalf()
        {
            //ひもを十分長くして，固定端からの戻りを画面に入れない
            Choose("1", "100");
            Tick(150);                                  //t = 25: 入射パルスは x = 0 を通り過ぎた
            // With speed 1 both sides match, so after the pulse passes everything right of the
            // junction up to 50 must be flat.
            Assert.All(Drawn("SpringP").Where(p => p.X <= 50), p => Assert.Equal(0, p.Y, 3));

            Choose("3", "100");
            Tick(150);
            PointF[] spring = Drawn("SpringP");
            Assert.Equal(5, Y(spring, 15), 3);         //(3-1)/(3+1) = 1/2
            Assert.Equal(0, Y(spring, 25), 3);
        }

        [Fact]
        public void StringLength_PlacesTheFixedEndAndTheReturnOfTheInvertedPulse()
        {
            Choose("1", "1");
            Tick(200);                                  //t = 35
            Assert.Equal(new PointF(-10, 0), Drawn("RopeP").First());
            Assert.Equal(-10, Y(Drawn("SpringP"), 5), 3);   //x = -10 で反転して戻ったパルス

            // Length 2 moves the fixed end to -20, and the longer round trip means nothing has
            // come back to x = 5 yet at t = 35.
            Choose("1", "2");
            Tick(200);
            Assert.Equal(new PointF(-20, 0), Drawn("RopeP").First());
            Assert.Equal(0, Y(Drawn("SpringP"), 5), 3);     //まだ戻っていない
        }

        [Fact]
        public void Animation_StartsPausesResumesAndStopsItselfAtFifty()
        {
            // The button text cycles スタート → 停止 → 再開 → 停止, and the timer is on exactly while it
            // reads 停止.
            Exe.PerformClick();
            Assert.Equal("停止", Exe.Text);
            Assert.True(TimerAnim.Enabled);
            Tick(1);
            // One tick from -5 gives -4.8.
            Assert.Equal(-4.8F, T, 4);

            Exe.PerformClick();
            Assert.Equal("再開", Exe.Text);
            Assert.False(TimerAnim.Enabled);
            Exe.PerformClick();
            Assert.Equal("停止", Exe.Text);
            Assert.True(TimerAnim.Enabled);

            // Ticks until the form disables the button itself; the 300 cap turns a run that never
            // stops into a failure rather than a hang.
            for (int i = 0; Exe.Enabled; i++)
            {
                Assert.True(i < 300, "the animation never stopped");
                Tick(1);
            }
            // Ending within one 0.2 step past 50 shows it stopped at the first tick reaching 50.
            Assert.InRange(T, 50F, 50.19F);
            Assert.False(TimerAnim.Enabled);
        }

        [Fact]
        public void Reset_AfterTheAnimationEndedRestoresTheStart()
        {
            Exe.PerformClick();
            // 280 ticks from the start take t to about 51, past the stopping point.
            Tick(280);
            Assert.False(Exe.Enabled);

            ((Button)form.Controls["buttonInit"]).PerformClick();
            // Reset returns t to -5, stops the timer, re-enables the button and redraws the
            // starting picture.
            Assert.Equal(-5F, T);
            Assert.False(TimerAnim.Enabled);
            Assert.Equal("スタート", Exe.Text);
            Assert.True(Exe.Enabled);
            using (Bitmap bmp = Picture())
                Assert.True(Inked(bmp, 10, 2.5F));
        }

        [Theory]
        [InlineData("MenuItemDisp1", true, false)]
        [InlineData("MenuItemDisp2", false, true)]
        [InlineData("MenuItemDisp3", true, true)]
        public void DisplayMenu_ChoosesDisplacementComponentsOrBoth(string item, bool displacement, bool components)
        {
            Menu("MenuItemDisp2").PerformClick();   //既定と違う選択から始める
            Menu(item).PerformClick();

            // Exactly the clicked item is checked, so the three items act as one choice.
            foreach (string other in new[] { "MenuItemDisp1", "MenuItemDisp2", "MenuItemDisp3" })
                Assert.Equal(other == item, Menu(other).Checked);
            using (Bitmap bmp = Picture())
            {
                //太い灰色の線は変位だけ，青（入射波）は成分だけ
                Assert.Equal(displacement, Count(bmp, c => c.ToArgb() == Color.Gray.ToArgb()) > 500);
                // Counts strongly blue pixels, with blue over both red and green by more than 60,
                // as a sign that the component waves were drawn.
                Assert.Equal(components, Count(bmp, c => c.B > c.R + 60 && c.B > c.G + 60) > 50);
            }
        }

        [Fact]
        public void Help_ShowsTheExplanation()
        {
            string caption = null;
            // A Forms timer ticks on this thread's message loop, so if the help click blocks in a
            // modal dialog, the timer still fires there, finds the 説明 window and closes it.
            using (var closer = new Timer { Interval = 100 })
            {
                closer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "説明");
                    if (box == null)
                        return;
                    caption = box.Text;
                    closer.Stop();
                    box.Close();
                };
                closer.Start();
                Menu("MenuItemHelp").PerformClick();
            }
            Assert.Equal("説明", caption);
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            Menu("MenuItemEnd").PerformClick();
            // Closing the main form through the menu disposes it.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Resize_RedrawsAtTheNewScale()
        {
            // The bitmap width matching the client width shows the picture box follows the form,
            // and the same world points still being inked shows the scale was recomputed.
            form.ClientSize = new Size(form.ClientSize.Width + 300, form.ClientSize.Height + 100);
            using (Bitmap bmp = Picture())
            {
                Assert.Equal(form.ClientSize.Width, bmp.Width);
                Assert.True(Inked(bmp, 15, -10));
                Assert.True(Inked(bmp, 10, 2.5F));
            }
        }

        //r = 4: 反射 (r-1)/(r+1) = 0.6, 透過 2r/(r+1) = 1.6，ひもからばねへ透過 0.4, 反射 -0.6。
        //ひもの往復でばね側に換算した遅れ τ = 2l/r。入射波 f(s) は高さ10の三角形（0 < s < 20）。
        //ひもへ向かう波 P(s) = 1.6 Σ 0.6^n f(s - nτ)，
        //ばね: y = f(t + x) + P(t - x) - P(t - x - τ) - f(t - x)，ひも: y = P(t + x/r) - P(t - x/r - τ)
        [Theory]
        //l ≥ 10r (l = 50, τ = 25), t = 15: ばね 0.6·f(10) = 6，ひも P(10) = 16
        [InlineData("5", 100, 5F, 6F, -20F, 16F)]
        //5r ≤ l < 10r (l = 20, τ = 5), t = 25: ばね P(20) - P(10) = 9.6 - 16 = -6.4，
        //ひも P(22.5) - P(17.5) = 1.6(0.6·7.5 + 0.36·2.5) - 1.6(2.5 + 0.6·7.5) = 8.64 - 11.2 = -2.56
        [InlineData("2", 150, 5F, -6.4F, -10F, -2.56F)]
        //l < 5r，(2n-1)l/r = 11.25 ≥ d (l = 15, n = 2, τ = 7.5), t = 20: ばね P(15) - P(7.5) - f(15) = 15.2 - 12 - 5 = -1.8，
        //ひも P(18.75) - P(13.75) = 1.6(1.25 + 0.6·8.75 + 0.36·3.75) - 1.6(6.25 + 0.6·6.25) = 12.56 - 16 = -3.44
        [InlineData("1.5", 125, 5F, -1.8F, -5F, -3.44F)]
        //l < 5r，(2n-1)l/r = 7.5 < d (l = 10, n = 2, τ = 5), t = 20: ばね P(15) - P(10) - f(15) = 20.48 - 20.8 - 5 = -5.32，
        //ひも P(18.75) - P(16.25) = 1.6(1.25 + 0.6·6.25 + 0.36·8.75 + 0.216·3.75) - 1.6(3.75 + 0.6·8.75 + 0.36·6.25 + 0.216·1.25)
        //   = 14.336 - 18.432 = -4.096
        [InlineData("1", 125, 5F, -5.32F, -5F, -4.096F)]
        public void Displacement_MatchesHandWorkedValuesInEachBranch(string length, int ticks,
            float xSpring, float ySpring, float xString, float yString)
        {
            Choose("4", length);
            // Ticks from -5: 100 gives t = 15, 150 gives 25 and 125 gives 20, the times used in
            // the worked values above.
            Tick(ticks);
            PointF[] spring = Drawn("SpringP");
            PointF[] rope = Drawn("RopeP");

            // Compared to two decimal places, which leaves room for float error in the summed
            // reflections.
            Assert.Equal(ySpring, Y(spring, xSpring), 2);
            Assert.Equal(yString, Y(rope, xString), 2);
            Assert.Equal(0, rope.First().Y);                    //固定端 x = -l
            Assert.Equal(spring.First().Y, rope.Last().Y, 3);   //x = 0 で両側がつながる
        }
    }
}
