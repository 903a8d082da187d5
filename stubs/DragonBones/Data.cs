// Plain stand-in for the DragonBones runtime (a renderer no package serves): the data that its factory
// parses and keeps, holding what the factory, its armatures and their slots use.
using System.Collections.Generic;

namespace DragonBones
{
    public class DragonBonesData
    {
        public string name;
        public readonly Dictionary<string, ArmatureData> armatures = new Dictionary<string, ArmatureData>();
    }

    public class ArmatureData
    {
        public string name;
        public readonly List<SlotData> slots = new List<SlotData>();
        public readonly Dictionary<string, SkinData> skins = new Dictionary<string, SkinData>();
        public readonly List<string> animations = new List<string>();

        public SkinData defaultSkin => skins.GetValueOrDefault("default");
    }

    // The displays of each slot, by slot name.
    public class SkinData
    {
        public string name;
        public readonly Dictionary<string, List<DisplayData>> displays = new Dictionary<string, List<DisplayData>>();
    }

    // x and y: where the slot sits in its armature.
    public class SlotData
    {
        public string name;
        public int displayIndex;
        public float x, y;
    }

    // boundingBox: only for a bounding box display.
    public class DisplayData
    {
        public string name;
        public BoundingBoxData boundingBox;
    }

    // A rectangle centred on its slot.
    public class BoundingBoxData
    {
        public float width, height;
    }

    // texture: what the game hands in to draw the atlas's image with.
    public class TextureAtlasData
    {
        public string name, imagePath;
        public float scale;
        public object texture;
        public readonly List<string> textures = new List<string>();
    }

    public class Point
    {
        public float x, y;
    }
}
