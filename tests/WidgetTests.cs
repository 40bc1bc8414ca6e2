/*
 * Unit tests that drive the framework's tween, timer, list-layout and event systems by hand on a
 * fixed 1920×1080 screen. Each call to an Update method advances that system by one fixed
 * 0.25-second step. Each test builds entities or UI components, steps the system a known number of
 * times, then checks positions, sizes, colours or listener calls against values worked out from
 * those settings.
 */
using System.Collections.Generic;
using Gameframe;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class WidgetTests
    {
        /// <summary>
        /// These three values are what every expected number below is derived from.
        /// </summary>
        public WidgetTests()
        {
            Screen.width = 1920;
            Screen.height = 1080;
            Time.deltaTime = 0.25f;
        }

        /// <summary>
        /// Reads a component's layout result as the local x of its transform; Y does the same for
        /// y.
        /// </summary>
        private static float X(UIComponent _c)
        {
            return _c.m_TC.transform.localPosition.x;
        }

        private static float Y(UIComponent _c)
        {
            return _c.m_TC.transform.localPosition.y;
        }

        [Fact]
        public void TweensWaitEaseFireTheirListenersAndGoAway()
        {
            TransformC tc = new TransformC(new Entity(), "t", null);
            TransformS.SetScale(tc, 0f);
            List<string> heard = new List<string>();
            TweenC scale = TweenS.AddTransformTween(tc, TweenedProperty.Scale, TweenStyle.CubicIn, Vector3.one * 2, Vector3.one * 4, 0.5f, 0.5f, true);
            TweenS.AddTweenStartEventListener(scale, c => heard.Add("start " + tc.transform.localScale.x));
            TweenS.AddTweenEndEventListener(scale, c => heard.Add("end " + tc.transform.localScale.x));
            // From the current value, taken when the delay is over.
            TweenS.AddTransformTween(tc, TweenedProperty.Position, TweenStyle.Linear, new Vector3(8, 0, 0), 0.5f, 0.5f, true);
            // Runs linearly from 0 to 10 over 1 second with no delay, so it moves 2.5 each step.
            TweenC number = TweenS.AddTween(tc.p_entity, TweenStyle.Linear, 0, 10, 1f);

            // Step 1: the two delayed tweens are still waiting, so scale stays at 0 and no
            // listener fires.
            TweenS.Update();
            Assert.Empty(heard);
            Assert.Equal(0f, tc.transform.localScale.x);
            Assert.Equal(2.5f, number.currentValue.x);
            TransformS.SetPosition(tc, new Vector3(4, 0, 0));

            // Step 2 ends the 0.5 delay. The start listener runs before the first value is
            // applied, so it records scale 0, and the scale then becomes its start value 2.
            TweenS.Update();
            Assert.Equal(new[] { "start 0" }, heard);
            Assert.Equal(2f, tc.transform.localScale.x);
            TweenS.Update();
            // Step 3 is halfway through the 0.5 duration. CubicIn gives 0.5³ = 0.125, so scale is
            // 2 + 2·0.125. Position runs linearly from the 4 set before step 2 towards 8, giving
            // 6.
            Assert.Equal(2f + 2f * 0.125f, tc.transform.localScale.x, 4);
            Assert.Equal(6f, tc.transform.localPosition.x, 4);
            // Step 4 completes both tweens; the end listener sees the final scale 4.
            TweenS.Update();
            Assert.Equal(new[] { "start 0", "end 4" }, heard);
            Assert.Equal(8f, tc.transform.localPosition.x, 4);

            // Gone once ended; the number tween goes with its entity's tweens, unheard.
            TweenS.AddTweenEndEventListener(number, c => heard.Add("number"));
            TransformS.SetScale(tc, 1f);
            // Scale stays at 1 after the next step, which shows the scale tween has gone. The list
            // holding only two entries shows the number tween's end listener never ran.
            TweenS.RemoveAllTweensFromEntity(tc.p_entity);
            TweenS.Update();
            Assert.Equal(1f, tc.transform.localScale.x);
            Assert.Equal(2, heard.Count);
        }

        [Fact]
        public void AnAlphaTweenFadesItsMeshesOnCopiesOfTheirMaterial()
        {
            TransformC tc = new TransformC(new Entity(), "t", null);
            Material shared = new Material();
            PrefabC mesh = PrefabS.AddMeshComponent(tc, Vector3.zero, new Mesh(), shared, null);
            Shader fade = new Shader();
            // The duration is 0.5 with no delay, so after one 0.25 step the linear fade from 1 to
            // 0 is at alpha 0.5.
            TweenC alpha = TweenS.AddTransformTween(tc, TweenedProperty.Alpha, TweenStyle.Linear, Vector3.one, Vector3.zero, 0.5f, 0f, false);
            TweenS.SetTweenAlphaProperties(alpha, true, true, true, fade);
            TweenS.Update();
            // Renderer.material gives the renderer its own instance of the material. The faded
            // alpha and the swapped shader are checked there, while the shared material keeps
            // alpha 1.
            Material own = mesh.p_gameObject.GetComponent<Renderer>().material;
            Assert.Equal(0.5f, own.color.a);
            Assert.Same(fade, own.shader);
            Assert.Equal(1f, shared.color.a);
        }

        [Fact]
        public void TimersWaitTheirDelayAndRepeatByTheirInterval()
        {
            Entity e = new Entity();
            List<int> once = new List<int>(), repeated = new List<int>();
            int frame = 0;
            // Fires once, 0.5 seconds in, which is step 2.
            TimerS.AddComponent(e, "once", 0.5f, 0f, false, c => once.Add(frame));
            // Fires first at 0.25 seconds (step 1), then every 0.5 seconds (steps 3 and 5).
            TimerC every = TimerS.AddComponent(e, "every", 0.25f, 0.5f, true, c => repeated.Add(frame));
            for (frame = 1; frame <= 5; frame++)
            {
                TimerS.Update();
            }
            // The loop leaves frame at 6. Because the callbacks capture frame, a call on this
            // extra step would record 6; none is expected.
            TimerS.RemoveComponent(every);
            TimerS.Update();
            Assert.Equal(new[] { 2 }, once);
            Assert.Equal(new[] { 1, 3, 5 }, repeated);
        }

        [Fact]
        public void ListsPlaceTheirChildrenAndShareWhatIsLeft()
        {
            // A row within margins: a fixed child, then two sharing the rest one to two.
            UICanvas root = new UICanvas(null, false, "root");
            UIHorizontalList row = new UIHorizontalList(root, "row");
            // The margins are 0.1·1920 = 192 on the left and 0.3·1920 = 576 on the right. The
            // width is 1920 − 768 = 1152, and the centre shifts to −960 + 192 + 576 = −192.
            row.SetMargins(0.1f, 0.3f, 0f, 0f, RelativeTo.ParentWidth);
            // 0.05 of the shortest screen side, 1080, gives a 54 gap.
            row.SetSpacing(0.05f, RelativeTo.ScreenShortest);
            UICanvas a = new UICanvas(row, false, "a"), b = new UICanvas(row, false, "b"), c = new UICanvas(row, false, "c");
            a.SetWidth(0.25f, RelativeTo.ScreenWidth);
            b.SetWidth(1f, RelativeTo.Siblings);
            c.SetWidth(2f, RelativeTo.Siblings);
            root.Update();
            // With a at 480, the rest is 1152 − 480 − 2·54 = 564, which splits 1:2 into 188 and
            // 376.
            Assert.Equal(1152f, row.m_actualWidth, 2);
            Assert.Equal(-192f, X(row), 2);
            Assert.Equal(new[] { 480f, 188f, 376f }, new[] { a.m_actualWidth, b.m_actualWidth, c.m_actualWidth }, new Near());
            // Centres are measured from the row's left edge at −576: a at −576 + 240, b at −576 +
            // 480 + 54 + 94, c at 52 + 94 + 54 + 188.
            Assert.Equal(new[] { -336f, 52f, 388f }, new[] { X(a), X(b), X(c) }, new Near());
            Assert.Equal(1080f, b.m_actualHeight);

            // A block following its content: a column, from its top, of rows of three equal
            // columns whose height (0) follows the tallest card; the short row sits left.
            UIContainer container = new UIContainer(null, "container");
            UIBlockScaleToContentHeight block = new UIBlockScaleToContentHeight(container, null, "block");
            ((UIVerticalList)block.UIAnchor).SetSpacing(0.03125f, RelativeTo.ScreenWidth);
            List<UIComponent> cards = new List<UIComponent>();
            for (int i = 0; i < 4; i++)
            {
                // A new line of three fixed columns starts at cards 0 and 3; cards 1 and 2 reuse
                // the line their previous card sits in.
                UIFixedWidthHList line = i % 3 == 0 ? new UIFixedWidthHList(block.UIAnchor, 3, "line") : (UIFixedWidthHList)cards[i - 1].m_parent;
                line.SetHeight(0f, RelativeTo.ScreenWidth);
                line.SetHorizontalAlign(0f);
                UICanvas card = new UICanvas(line, false, "card");
                card.SetWidth(1f, RelativeTo.Siblings);
                card.SetHeight(0.25f, RelativeTo.OwnWidth);
                cards.Add(card);
            }
            container.Update();
            // Each card is 1920/3 = 640 wide and 0.25·640 = 160 tall. Two rows and one
            // 0.03125·1920 = 60 gap give 380.
            Assert.Equal(160 + 60 + 160, block.m_actualHeight, 2);
            Assert.Equal(new[] { -640f, 0f, 640f, -640f }, cards.ConvertAll(X), new Near());
            // The top of the block is at 190, so the first row is centred at 190 − 80. The second
            // row is centred 160 + 60 lower.
            Assert.Equal(new[] { 110f, -110f }, new[] { Y(cards[0].m_parent), Y(cards[3].m_parent) }, new Near());
        }

        /// <summary>
        /// Compares layout floats within 0.01 so small rounding differences still match.
        /// </summary>
        private class Near : IEqualityComparer<float>
        {
            public bool Equals(float _a, float _b) { return System.Math.Abs(_a - _b) < 0.01f; }
            /// <summary>
            /// A constant hash keeps values that count as equal under the tolerance from ever
            /// hashing differently.
            /// </summary>
            public int GetHashCode(float _a) { return 0; }
        }

        [Fact]
        public void AnEventReachesOnlyTheSubscribersToItsSourceAndAction()
        {
            Entity a = new Entity(), b = new Entity(), c = new Entity();
            List<string> heard = new List<string>();
            EventS.SubscribeToEvent(a, "CARD", "SELECTED", (e, data) => heard.Add("a " + data + " " + (e.p_entity == a)));
            EventS.SubscribeToEvent(b, "CARD", "SELECTED", (e, data) => heard.Add("b " + data));
            EventS.SubscribeToEvent(c, "CARD", "OPENED", (e, data) => heard.Add("c"));
            EventS.SubscribeToEvent(c, "SHOP", "SELECTED", (e, data) => heard.Add("c"));
            EventS.SendEvent("CARD", "SELECTED", "field_2");
            // Only the handlers for CARD and SELECTED run, in the order they subscribed. Each one
            // gets the sent data, and its event's entity is the subscriber.
            Assert.Equal(new[] { "a field_2 True", "b field_2" }, heard);
        }
    }
}
