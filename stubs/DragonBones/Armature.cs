// Plain stand-in for the DragonBones runtime (a renderer no package serves): an armature built from
// its data, and its slots with their displays and bounding boxes. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace DragonBones
{
    public class Armature
    {
        public string name;
        public ArmatureData armatureData;
        public readonly List<Slot> slots = new List<Slot>();
        public readonly List<string> animations = new List<string>();
    }

    // origin: where the object sits by its data; global: where the last update put it.
    public class TransformObject
    {
        public readonly Point origin = new Point(), global = new Point();
    }

    // A display here is the name of its data: nothing is drawn, so the renderer's own display
    // objects (rawDisplay, meshDisplay) are none.
    public class Slot : TransformObject
    {
        static readonly float[] EdgeNormals = { (float)Math.PI, 0f, -(float)Math.PI / 2, (float)Math.PI / 2 };

        bool transformDirty = true;
        public string displayController;
        public bool visible = true;
        public int displayIndex;
        public List<object> displayList = new List<object>();
        public List<DisplayData> rawDisplayDatas = new List<DisplayData>();
        public readonly object rawDisplay = null, meshDisplay = null;
        public Armature childArmature;
        public readonly SlotData slotData;

        internal Slot(SlotData data)
        {
            slotData = data;
            displayIndex = data.displayIndex;
            origin.x = data.x;
            origin.y = data.y;
        }

        public string name => slotData.name;

        public object display
        {
            get => displayIndex >= 0 && displayIndex < displayList.Count ? displayList[displayIndex] : null;
            set => displayList[displayIndex] = value;
        }

        // The current display's box, where it is a bounding box display.
        public BoundingBoxData boundingBoxData => displayIndex >= 0 && displayIndex < rawDisplayDatas.Count ? rawDisplayDatas[displayIndex]?.boundingBox : null;

        internal void SetDisplays(List<DisplayData> datas)
        {
            rawDisplayDatas = new List<DisplayData>(datas);
            displayList = datas.ConvertAll(d => (object)d.name);
        }

        // Puts the slot where its origin is, if anything moved it since the last update.
        public void UpdateTransformAndMatrix()
        {
            if (!transformDirty)
                return;
            global.x = origin.x;
            global.y = origin.y;
            transformDirty = false;
        }

        public void InvalidUpdate() => transformDirty = true;

        public bool ContainsPoint(float x, float y)
        {
            BoundingBoxData box = boundingBoxData;
            return box != null && Math.Abs(x - global.x) <= box.width / 2 && Math.Abs(y - global.y) <= box.height / 2;
        }

        // Clips segment A-B against the box: 0 where it crosses no edge, else 1 where it enters
        // through one (the point into intersectionPointA), 2 where it leaves through one (into
        // intersectionPointB), 3 both; normalRadians gets the crossed edges' outward normals (x in, y out).
        public int IntersectsSegment(float xA, float yA, float xB, float yB, Point intersectionPointA, Point intersectionPointB, Point normalRadians)
        {
            BoundingBoxData box = boundingBoxData;
            if (box == null)
                return 0;
            float dx = xB - xA, dy = yB - yA, w = box.width / 2, h = box.height / 2;
            float[] p = { -dx, dx, -dy, dy };
            float[] q = { xA - global.x + w, global.x + w - xA, yA - global.y + h, global.y + h - yA };
            float tIn = 0f, tOut = 1f;
            int edgeIn = -1, edgeOut = -1;
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0f)
                {
                    if (q[i] < 0f)
                        return 0;
                }
                else if (p[i] < 0f && q[i] / p[i] > tIn)
                {
                    tIn = q[i] / p[i];
                    edgeIn = i;
                }
                else if (p[i] > 0f && q[i] / p[i] < tOut)
                {
                    tOut = q[i] / p[i];
                    edgeOut = i;
                }
            }
            if (tIn > tOut)
                return 0;
            if (edgeIn >= 0 && intersectionPointA != null)
            {
                intersectionPointA.x = xA + dx * tIn;
                intersectionPointA.y = yA + dy * tIn;
            }
            if (edgeOut >= 0 && intersectionPointB != null)
            {
                intersectionPointB.x = xA + dx * tOut;
                intersectionPointB.y = yA + dy * tOut;
            }
            if (normalRadians != null)
            {
                normalRadians.x = edgeIn >= 0 ? EdgeNormals[edgeIn] : 0f;
                normalRadians.y = edgeOut >= 0 ? EdgeNormals[edgeOut] : 0f;
            }
            return (edgeIn >= 0 ? 1 : 0) | (edgeOut >= 0 ? 2 : 0);
        }
    }
}
