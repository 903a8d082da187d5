// Plain stand-in for the DragonBones runtime (a renderer no package serves): the factory that parses
// and keeps the data, builds armatures and replaces their displays, skins and animations, and the
// world clock that moves the animatables on.
using System.Collections.Generic;
using LitJson;

namespace DragonBones
{
    public interface IAnimatable
    {
        void AdvanceTime(float passedTime);
    }

    // A clock is itself an animatable: one clock can drive others.
    public class WorldClock : IAnimatable
    {
        readonly List<IAnimatable> animatables = new List<IAnimatable>();
        public float time;
        public float timeScale = 1f;

        public WorldClock(float time)
        {
            this.time = time;
        }

        public void AdvanceTime(float passedTime)
        {
            passedTime *= timeScale;
            time += passedTime;
            foreach (IAnimatable animatable in animatables)
                animatable.AdvanceTime(passedTime);
        }

        public bool Contains(IAnimatable value) => animatables.Contains(value);

        public void Add(IAnimatable value) => animatables.Add(value);

        public void Remove(IAnimatable value) => animatables.Remove(value);

        public void Clear() => animatables.Clear();
    }

    public class DragonBones
    {
        public readonly WorldClock clock = new WorldClock(0f);
    }

    // Data is kept by name. Disposing data is left to the garbage collector: there is no pool here.
    public class BaseFactory
    {
        readonly Dictionary<string, DragonBonesData> dragonBonesDataMap = new Dictionary<string, DragonBonesData>();
        readonly Dictionary<string, List<TextureAtlasData>> textureAtlasDataMap = new Dictionary<string, List<TextureAtlasData>>();
        // Whether an armature not found in the named data is looked for in all the others.
        public bool autoSearch;
        public DragonBones _dragonBones = new DragonBones();

        public WorldClock clock => _dragonBones.clock;

        // rawData: the JSON text or its Dictionary<string, object>; sizes and places are scaled.
        public DragonBonesData ParseDragonBonesData(object rawData, string name = null, float scale = 1f)
        {
            JsonData json = Json(rawData);
            DragonBonesData data = new DragonBonesData { name = name ?? Str(json, "name") };
            foreach (JsonData a in Items(json, "armature"))
            {
                ArmatureData armature = new ArmatureData { name = Str(a, "name") };
                foreach (JsonData s in Items(a, "slot"))
                    armature.slots.Add(new SlotData { name = Str(s, "name"), displayIndex = (int)Num(s, "displayIndex"), x = Num(s, "x") * scale, y = Num(s, "y") * scale });
                foreach (JsonData k in Items(a, "skin"))
                {
                    SkinData skin = new SkinData { name = Str(k, "name") };
                    foreach (JsonData s in Items(k, "slot"))
                    {
                        List<DisplayData> displays = skin.displays[Str(s, "name")] = new List<DisplayData>();
                        foreach (JsonData d in Items(s, "display"))
                            displays.Add(new DisplayData { name = Str(d, "name"), boundingBox = Str(d, "type") == "boundingBox" ? new BoundingBoxData { width = Num(d, "width") * scale, height = Num(d, "height") * scale } : null });
                    }
                    armature.skins[skin.name] = skin;
                }
                foreach (JsonData n in Items(a, "animation"))
                    armature.animations.Add(Str(n, "name"));
                data.armatures[armature.name] = armature;
            }
            AddDragonBonesData(data);
            return data;
        }

        // textureAtlas: what the game draws the atlas's image with.
        public TextureAtlasData ParseTextureAtlasData(Dictionary<string, object> textureAtlasData, object textureAtlas, string name = null, float scale = 1f)
        {
            JsonData json = Json(textureAtlasData);
            TextureAtlasData data = new TextureAtlasData { name = name ?? Str(json, "name"), imagePath = Str(json, "imagePath"), scale = scale, texture = textureAtlas };
            foreach (JsonData t in Items(json, "SubTexture"))
                data.textures.Add(Str(t, "name"));
            AddTextureAtlasData(data);
            return data;
        }

        // Hands the named atlases their textures, in order.
        public void UpdateTextureAtlasData(string name, List<object> textureAtlases)
        {
            List<TextureAtlasData> datas = GetTextureAtlasData(name);
            for (int i = 0; datas != null && i < datas.Count && i < textureAtlases.Count; i++)
                datas[i].texture = textureAtlases[i];
        }

        public DragonBonesData GetDragonBonesData(string name) => dragonBonesDataMap.GetValueOrDefault(name);

        public void AddDragonBonesData(DragonBonesData data, string name = null) => dragonBonesDataMap[name ?? data.name] = data;

        public void RemoveDragonBonesData(string name, bool disposeData = true) => dragonBonesDataMap.Remove(name);

        public List<TextureAtlasData> GetTextureAtlasData(string name) => textureAtlasDataMap.GetValueOrDefault(name);

        public void AddTextureAtlasData(TextureAtlasData data, string name = null)
        {
            name = name ?? data.name;
            if (!textureAtlasDataMap.TryGetValue(name, out List<TextureAtlasData> datas))
                textureAtlasDataMap[name] = datas = new List<TextureAtlasData>();
            datas.Add(data);
        }

        public void RemoveTextureAtlasData(string name, bool disposeData = true) => textureAtlasDataMap.Remove(name);

        // From the named data; from all of them where none is named, or with autoSearch.
        public ArmatureData GetArmatureData(string name, string dragonBonesName = "")
        {
            ArmatureData found = null;
            if (dragonBonesDataMap.TryGetValue(dragonBonesName, out DragonBonesData named))
                named.armatures.TryGetValue(name, out found);
            if (found == null && (dragonBonesName == "" || autoSearch))
                foreach (DragonBonesData data in dragonBonesDataMap.Values)
                    if (data.armatures.TryGetValue(name, out found))
                        break;
            return found;
        }

        public void Clear(bool disposeData = true)
        {
            dragonBonesDataMap.Clear();
            textureAtlasDataMap.Clear();
        }

        // A slot for each slot of the data, showing the named skin's displays (else the default
        // skin's). No textures are looked up: nothing is drawn.
        public Armature BuildArmature(string armatureName, string dragonBonesName = "", string skinName = null, string textureAtlasName = null)
        {
            ArmatureData data = GetArmatureData(armatureName, dragonBonesName);
            if (data == null)
                return null;
            Armature armature = new Armature { name = armatureName, armatureData = data };
            armature.animations.AddRange(data.animations);
            foreach (SlotData slot in data.slots)
                armature.slots.Add(new Slot(slot));
            SkinData skin = data.skins.GetValueOrDefault(skinName ?? "default") ?? data.defaultSkin;
            if (skin != null)
                ReplaceSkin(armature, skin);
            return armature;
        }

        // displayIndex -1: the slot's current display.
        public void ReplaceDisplay(Slot slot, DisplayData displayData, int displayIndex = -1)
        {
            int i = displayIndex < 0 ? slot.displayIndex : displayIndex;
            while (slot.rawDisplayDatas.Count <= i)
            {
                slot.rawDisplayDatas.Add(null);
                slot.displayList.Add(null);
            }
            slot.rawDisplayDatas[i] = displayData;
            slot.displayList[i] = displayData.name;
        }

        // Puts the named display of the named slot (in the armature's default skin) into the slot.
        public bool ReplaceSlotDisplay(string dragonBonesName, string armatureName, string slotName, string displayName, Slot slot, int displayIndex = -1)
        {
            DisplayData display = SkinDisplays(dragonBonesName, armatureName, slotName)?.Find(d => d.name == displayName);
            if (display == null)
                return false;
            ReplaceDisplay(slot, display, displayIndex);
            return true;
        }

        public bool ReplaceSlotDisplayList(string dragonBonesName, string armatureName, string slotName, Slot slot)
        {
            List<DisplayData> displays = SkinDisplays(dragonBonesName, armatureName, slotName);
            if (displays == null)
                return false;
            slot.SetDisplays(displays);
            return true;
        }

        // Each slot not excluded takes the skin's displays for it; with isOverride, a slot the skin
        // has none for is left with none. Answers whether the skin had displays for any slot.
        public bool ReplaceSkin(Armature armature, SkinData skin, bool isOverride = false, List<string> exclude = null)
        {
            bool found = false;
            foreach (Slot slot in armature.slots)
            {
                if (exclude != null && exclude.Contains(slot.name))
                    continue;
                bool has = skin.displays.TryGetValue(slot.name, out List<DisplayData> displays);
                if (has || isOverride)
                    slot.SetDisplays(displays ?? new List<DisplayData>());
                found |= has;
            }
            return found;
        }

        // The armature takes the data's animations: in place of its own with isOverride, else
        // added to them. Answers whether the data had any.
        public bool ReplaceAnimation(Armature armature, ArmatureData armatureData, bool isOverride = true)
        {
            if (armatureData.animations.Count == 0)
                return false;
            if (isOverride)
                armature.animations.Clear();
            foreach (string animation in armatureData.animations)
                if (!armature.animations.Contains(animation))
                    armature.animations.Add(animation);
            return true;
        }

        public Dictionary<string, DragonBonesData> GetAllDragonBonesData() => dragonBonesDataMap;

        public Dictionary<string, List<TextureAtlasData>> GetAllTextureAtlasData() => textureAtlasDataMap;

        List<DisplayData> SkinDisplays(string dragonBonesName, string armatureName, string slotName)
        {
            SkinData skin = GetArmatureData(armatureName, dragonBonesName)?.defaultSkin;
            return skin != null && skin.displays.TryGetValue(slotName, out List<DisplayData> displays) ? displays : null;
        }

        static JsonData Json(object raw) => JsonMapper.ToObject(raw as string ?? JsonMapper.ToJson(raw));

        static IEnumerable<JsonData> Items(JsonData json, string key)
        {
            for (int i = 0; json.ContainsKey(key) && i < json[key].Count; i++)
                yield return json[key][i];
        }

        static string Str(JsonData json, string key) => json.ContainsKey(key) ? (string)json[key] : null;

        static float Num(JsonData json, string key) => json.ContainsKey(key) ? float.Parse(json[key].ToJson(), System.Globalization.CultureInfo.InvariantCulture) : 0f;
    }
}
