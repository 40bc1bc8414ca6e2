/*
 * Checks the meshes built for the wood-styled UI, the flat and path mesh generators, and hex
 * colour parsing, on a fixed 1920 by 1080 screen. Each draw handler attaches its meshes as
 * children of a component's m_TC transform. The helpers collect those meshes and their local
 * offsets, sum triangle areas while asserting a consistent winding, and compare vertex bounds to
 * three decimal places.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class UiTests
    {
        public UiTests()
        {
            // Sizes and bevels are fractions of the screen, so fixing the resolution fixes every
            // expected number. For example, the wood bevel is 0.0054 × 1080 = 5.832.
            Screen.width = 1920;
            Screen.height = 1080;
        }

        private static UIComponent Component(float _width, float _height)
        {
            UIComponent c = new UIComponent(null, "c");
            // The actual size is set directly, so handlers draw at exactly these dimensions.
            c.m_actualWidth = _width;
            c.m_actualHeight = _height;
            return c;
        }

        private static List<Mesh> Meshes(UIComponent _c)
        {
            return _c.m_TC.transform.children.Select(t => t.gameObject.GetComponent<MeshFilter>().mesh).ToList();
        }

        private static Vector3 Offset(UIComponent _c, int _i)
        {
            return _c.m_TC.transform.children[_i].localPosition;
        }

        // Every triangle clockwise; gives their total area.
        private static float Area(Mesh _mesh)
        {
            float area = 0f;
            for (int i = 0; i < _mesh.triangles.Length; i += 3)
            {
                Vector3 a = _mesh.vertices[_mesh.triangles[i]], b = _mesh.vertices[_mesh.triangles[i + 1]], c = _mesh.vertices[_mesh.triangles[i + 2]];
                // This is the z component of (b − a) × (c − a), which is negative for clockwise
                // triangles with y pointing up. For example, (0,0), (0,1), (1,0) gives −1, so 0.5
                // is added to the area.
                float cross = (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
                Assert.True(cross < 0f);
                area -= cross / 2;
            }
            return area;
        }

        private static void Spans(Mesh _mesh, float _minX, float _maxX, float _minY, float _maxY)
        {
            Assert.Equal(_minX, _mesh.vertices.Min(v => v.x), 3);
            Assert.Equal(_maxX, _mesh.vertices.Max(v => v.x), 3);
            Assert.Equal(_minY, _mesh.vertices.Min(v => v.y), 3);
            Assert.Equal(_maxY, _mesh.vertices.Max(v => v.y), 3);
        }

        [Fact]
        public void WoodHandlersBuildTheMeshesTheirCommentsDescribe()
        {
            UIMaterialWood wood = new UIMaterialWood();
            float bevel = 0.0054f * 1080;

            // Popup: body, outside bevel, header and footer, all on the body's transform.
            UIComponent c = Component(200, 100), h = Component(200, 20), f = Component(200, 30);
            wood.PopupDrawHandler(c, h, f);
            List<Mesh> m = Meshes(c);
            Assert.Equal(4, m.Count);
            // The body fills exactly 200 × 100.
            Assert.Equal(200 * 100, Area(m[0]), 2);
            Assert.Equal(DebugDraw.HexToColor("#825326"), m[0].colors[0]);
            // The bevel extends the full bevel width past every side of the body.
            Spans(m[1], -100 - bevel, 100 + bevel, -50 - bevel, 50 + bevel);
            // The bevel mesh is offset one unit along −z from the body.
            Assert.Equal(-Vector3.forward, Offset(c, 1));
            Spans(m[2], -100, 100, 20, 40);
            Spans(m[3], -100, 100, -95, -65);

            // Close button: an X of twelve points, ten triangles, arms 15 thick on 80x60.
            c = Component(80, 60);
            wood.PopupCloseButtonDrawHandler(c);
            m = Meshes(c);
            Assert.Single(m);
            Assert.Equal(12, m[0].vertices.Length);
            Assert.Equal(30, m[0].triangles.Length);
            Assert.Contains(new Vector3(40, -15, 0), m[0].vertices);
            // The box less four notches (base 50 or 30, depth 15 or 25) and four corners (15 by 15).
            Assert.Equal(80 * 60 - 4 * 375 - 4 * 112.5f, Area(m[0]), 2);

            // Active tab: body, shadows flush above and below with the dark side at the tab,
            // and a bevel inside the top and the bottom edge; a second update replaces them.
            c = new UIComponent(null, "tab");
            // Both sides are relative to the screen width: 0.0625 × 1920 = 120 and 0.03125 × 1920
            // = 60, hence the spans of ±60 and ±30 below.
            c.SetSize(0.0625f, 0.03125f, RelativeTo.ScreenWidth);
            c.SetDrawHandler(wood.MainTabButtonActiveDrawHandler);
            c.Update();
            // Five meshes after two updates shows that the second draw replaces the children
            // instead of adding to them.
            c.Update();
            m = Meshes(c);
            Assert.Equal(5, m.Count);
            Assert.Equal(new Vector3(0, -38.1f, -1), Offset(c, 1));
            Assert.Equal(new Vector3(0, 38.1f, -1), Offset(c, 2));
            Color shadow = DebugDraw.HexToColor("#362515");
            // The shadow colour sits on the vertex nearest the tab: the top of the lower shadow
            // and the bottom of the upper one.
            Assert.Equal(shadow, m[1].colors[m[1].vertices.ToList().FindIndex(v => v.y > 0)]);
            Assert.Equal(shadow, m[2].colors[m[2].vertices.ToList().FindIndex(v => v.y < 0)]);
            Spans(m[3], -60, 60, 30 - bevel, 30);
            Assert.Equal(DebugDraw.HexToColor("#936233"), m[3].colors[0]);
            Spans(m[4], -60, 60, -30, -30 + bevel);
            Assert.Equal(DebugDraw.HexToColor("#593614"), m[4].colors[0]);

            // Divider: two bevels, each half of 0.01 x 1080 wide, facing each other.
            c = Component(20, 60);
            wood.MainTabsDividerDrawHandler(c);
            m = Meshes(c);
            Assert.Equal(2, m.Count);
            // Each bevel is half of 0.01 × 1080 = 5.4 wide: −10 + 5.4 = −4.6 and −4.6 + 5.4 = 0.8.
            Spans(m[0], -10, -4.6f, -30, 30);
            Spans(m[1], -4.6f, 0.8f, -30, 30);
        }

        [Fact]
        public void FlatMeshesFillConvexAndConcaveOutlinesEitherWayRound()
        {
            // A 4 by 2 rectangle centred at (1, 1) spans x from −1 to 3 and has area 8.
            Mesh rect = GeometryGenerator.GenerateFlatMesh(new GGData(DebugDraw.GetRect(4, 2, new Vector3(1, 1), true)));
            Assert.Equal(4, rect.vertices.Length);
            Assert.Equal(8, Area(rect), 3);
            Assert.Equal(3, rect.vertices.Max(v => v.x));

            // An L, anticlockwise: its notch corner is reflex.
            Vector2[] l = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 2), new Vector2(0, 2) };
            Mesh mesh = GeometryGenerator.GenerateFlatMesh(new GGData(l));
            // Six outline points give four triangles, twelve indices, even with the reflex corner.
            Assert.Equal(12, mesh.triangles.Length);
            Assert.Equal(3, Area(mesh), 3);
        }

        [Fact]
        public void PathBandsLieInsideOrOutsideAndTakeTheirDirectionsColour()
        {
            Vector2[] square = DebugDraw.GetRect(10, 10, Vector3.zero, true);
            Color[] colors = { Color.black, Color.white, Color.clear, new Color(1, 0, 0) };
            GGData data = new GGData(square);
            // Four colours for the four axis directions, used here with an offset of 0.
            data.SetColorsByAngleToPath(new ColorsByDirection(colors, 0));

            Mesh inside = GeometryGenerator.GeneratePathMesh(data, 1, Position.Inside);
            // A 1-wide band inside a 10 × 10 square leaves an 8 × 8 hole: 100 − 64 = 36.
            Assert.Equal(100 - 64, Area(inside), 3);
            Spans(inside, -5, 5, -5, 5);
            // Top, right, bottom, left: facing 90, 0, 270 and 180 degrees.
            Assert.Equal(new[] { colors[1], colors[0], colors[3], colors[2] }, new[] { 0, 4, 8, 12 }.Select(i => inside.colors[i]));

            Mesh outside = GeometryGenerator.GeneratePathMesh(data, 1, Position.Outside);
            // Outside, the band grows the square to 12 × 12: 144 − 100 = 44.
            Assert.Equal(144 - 100, Area(outside), 3);
            Spans(outside, -6, 6, -6, 6);

            // An open path gets no closing segment; centred, it reaches half the width each way.
            GGData line = new GGData(new[] { new Vector2(0, 0), new Vector2(0, 4) }, Color.white);
            Mesh centred = GeometryGenerator.GeneratePathMesh(line, 2, Position.Center, false);
            Assert.Equal(4, centred.vertices.Length);
            Spans(centred, -1, 1, 0, 4);
        }

        [Fact]
        public void HexToColorReadsWithOrWithoutHashAndAlpha()
        {
            Color orange = new Color(1f, 128 / 255f, 0f, 1f);
            // Hex parsing ignores case and an optional '#'. 0x80 = 128, and the optional fourth
            // pair gives alpha, 0x40 = 64.
            Assert.Equal(orange, DebugDraw.HexToColor("#ff8000"));
            Assert.Equal(orange, DebugDraw.HexToColor("FF8000"));
            Assert.Equal(new Color(1f, 128 / 255f, 0f, 64 / 255f), DebugDraw.HexToColor("#ff800040"));
        }
    }
}
