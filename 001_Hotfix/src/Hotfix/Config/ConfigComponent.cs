/*
 * Loads binary config tables from the asset bundle and serves records by type and id. Each
 * ACategory<T> reads its table either eagerly, parsing every record into a dictionary and array,
 * or lazily, keeping a copy of the bytes and an id-to-offset index so TryGet parses a record on
 * first use and GetAll parses the rest and then drops the bytes and index. ACategory2<T> does the
 * same for records keyed by two ids. ConfigManager instantiates the category types marked with
 * ConfigAttribute, uses its two lists to choose initial or deferred loading and eager or lazy
 * parsing, and maps each record type to its category.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Hotfix.Config
{
    /// <summary>
    /// Category for records keyed by one int id; dict caches parsed records, and in lazy mode data
    /// and id_position_dic stay set until GetAll consumes them.
    /// </summary>
    public abstract class ACategory<T>: ACategory where T : class,IConfig
    {
        protected Dictionary<int, IConfig> dict = null;
        public T[] array;
        protected byte[] data;
        protected Dictionary<int,int> id_position_dic;
        public override void Load(bool isCreateList)
        {
            dict=new Dictionary<int, IConfig>();
            // The table file is named after the record type.
            string path = "Config/Table_ab_sg/" + typeof (T).Name + ".txt";
            TextAsset Config = BehaviourSingleton<BundleManager>.Instance.LoadAsset<TextAsset>(path);
            int position = 0;
            if (isCreateList)
            {
                // Eager mode: each T.Init reads one record and advances position, so the loop ends
                // when all bytes are consumed; a duplicate id throws from dict.Add.
                data = Config.bytes;
                List<T> list=new List<T>();
                while (position < data.Length)
                {
                    T category = (T) Activator.CreateInstance(typeof (T));
                    category.Init(data,ref position);
                    dict.Add(category.Id,category);
                    list.Add(category);
                }
                // The bytes are no longer needed because every record now lives in dict and array.
                data = null;
                array = list.ToArray();
            }
            else
            {
                // Lazy mode keeps a clone of the bytes, since records are parsed from them later.
                data = (byte[])Config.bytes.Clone();
                id_position_dic=new Dictionary<int, int>();
                while (position < data.Length)
                {
                    // Each record starts with an int length, then a byte and the int id; the next
                    // record begins length bytes after the end of the length field, e.g. if the
                    // length field ends at offset 4 and holds 20, the next record starts at 24.
                    int putrPos = position;
                    int length = ByteHelper.ReadInt(data, ref position);
                    int nextPos = position + length;
                    ByteHelper.ReadByte(data, ref position);
                    int id = ByteHelper.ReadInt(data, ref position);
                    // A later record with the same id overwrites the earlier offset.
                    id_position_dic[id] = putrPos;
                    position = nextPos;
                }
            }
            // Init runs after either mode, so a subclass can build extra lookups over the loaded
            // records.
            Init();
        }

        public virtual void Init(){}

        public override Type ConfigType => typeof(T);

        /// <summary>
        /// Cached records come straight from dict; otherwise, in lazy mode, the record is parsed
        /// from its stored offset and cached. Init advances a local copy of the offset, leaving the
        /// index untouched. An unknown id returns null.
        /// </summary>
        public override IConfig TryGet(int id)
        {
            IConfig t = null;
            if (!dict.TryGetValue(id, out t))
            {
                int index = 0;
                if (id_position_dic != null)
                {
                    if (id_position_dic.TryGetValue(id, out index))
                    {
                        t = (IConfig) Activator.CreateInstance(typeof (T));
                        t.Init(data, ref index);
                        dict[id] = t;
                    }
                }
                
            }
            return t;
        }

        /// <summary>
        /// In lazy mode the first call parses every record not yet cached, in index order, fills
        /// array, then releases data and the index, after which TryGet finds everything in dict;
        /// later calls, and eager mode, just return array.
        /// </summary>
        public override object GetAll()
        {
             if (array == null)
            {
                if (id_position_dic != null)
                {
                    array = new T[id_position_dic.Count];
                    int index = 0;
                    foreach (KeyValuePair<int,int> pair in id_position_dic)
                    {
                        IConfig t = null;
                        if (!dict.TryGetValue(pair.Key, out t))
                        {
                            t = (IConfig) Activator.CreateInstance(typeof (T));
                            int positon = pair.Value;
                            t.Init(data, ref positon);
                            dict[pair.Key] = t;
                        }

                        array[index++] = (T)t;
                    }
                    data = null;
                    id_position_dic.Clear();
                    id_position_dic = null;
                }
            }
            
            return array;
        }
    }

    /// <summary>
    /// Same scheme for records keyed by an Id and an Id2: dict nests Id2 maps under each Id, and
    /// the lazy index nests offsets the same way.
    /// </summary>
    public abstract class ACategory2<T>: ACategory2 where T : class,IConfig2
    {
        protected Dictionary<int, Dictionary<int, T>> dict = null;
        public T[] array;
        protected byte[] data;
        protected Dictionary<int,Dictionary<int,int>> id_position_dic;
        public override void Load(bool isCreateList)
        {
            dict = new Dictionary<int, Dictionary<int, T>>();
            string path = "Config/Table_ab_sg/" + typeof(T).Name + ".txt";
            TextAsset Config = BehaviourSingleton<BundleManager>.Instance.LoadAsset<TextAsset>(path);
            int position = 0;
            if (isCreateList)
            {
                data = Config.bytes;
                List<T> list = new List<T>();
                while (position < data.Length)
                {
                    T category = (T)Activator.CreateInstance(typeof(T));
                    category.Init(data, ref position);
                    Dictionary<int, T> dic = null;
                    if (dict.TryGetValue(category.Id, out dic))
                    {
                        // Add throws if the same Id and Id2 pair appears twice.
                        dic.Add(category.Id2, category);
                    }
                    else
                    {
                        dic = new Dictionary<int, T>();
                        dic.Add(category.Id2, category);
                        dict.Add(category.Id, dic);
                    }                  
                    list.Add(category);
                }
                data = null;
                array = list.ToArray();
            }

            else
            {

                data = (byte[])Config.bytes.Clone();
                id_position_dic = new Dictionary<int, Dictionary<int, int>>();

                Dictionary<int,int> tempDic = null;
                while (position < data.Length)
                {
                    int putrPos = position;
                    int length = ByteHelper.ReadInt(data, ref position);
                    int nextPos = position + length;
                    // The two-key record header is length, a byte, Id, a byte, Id2; only these are
                    // read before skipping to nextPos.
                    ByteHelper.ReadByte(data, ref position);
                    int id = ByteHelper.ReadInt(data, ref position);
                    ByteHelper.ReadByte(data, ref position);
                    int id2 = ByteHelper.ReadInt(data, ref position);
                    if (!id_position_dic.TryGetValue(id, out tempDic))
                    {
                        tempDic = new Dictionary<int, int>();
                        id_position_dic[id] = tempDic;
                    }
                    tempDic[id2] = putrPos;
                    position = nextPos;
                }
            }
            Init();
        }

        public virtual void Init() { }

        public override Type ConfigType => typeof(T);

        /// <summary>
        /// Checks the nested cache first, then in lazy mode parses the single record at its offset
        /// and caches it, creating the inner map if needed; a missing pair returns null.
        /// </summary>
        public override IConfig2 TryGet(int id, int id2)
        {
            T t = null;
            Dictionary<int, T> data = null;
            if (dict.TryGetValue(id, out data))
            {
                data.TryGetValue(id2, out t);
            }
            
            if (t == null)
            {
                Dictionary<int, int> tempDic = null;
                if (id_position_dic != null && id_position_dic.TryGetValue(id, out tempDic))
                {
                    int index = 0;
                    if (tempDic.TryGetValue(id2, out index))
                    {
                        t = (T)Activator.CreateInstance(typeof(T));
                        // this.data is the byte buffer; the local named data shadows it and holds
                        // the inner cache map.
                        t.Init(this.data, ref index);
                        if (!dict.TryGetValue(id, out data))
                        {
                            data = new Dictionary<int, T>();
                            dict[id] = data;
                        }
                        data[id2] = t;
                    }
                }
                
            }
            return t;
        }
        /// <summary>
        /// Returns every record under one Id as an Id2 map. If some are cached and the index holds
        /// more, only the missing ones are parsed; if none are cached, all are parsed into a new
        /// map; an Id found nowhere returns null.
        /// </summary>
        public override object TryGet(int id)
        {
            Dictionary<int, T> data = null;
            Dictionary<int, int> tempDic = null;
            if (dict.TryGetValue(id, out data))
            {
                if (id_position_dic != null)
                {
                    id_position_dic.TryGetValue(id, out tempDic);
                    //说明非全部加载
                    if (data.Count != tempDic.Count)
                    {
                        //找到没有加载的数据进行加载
                        foreach (var item in tempDic)
                        {
                            if (!data.ContainsKey(item.Key))
                            {
                                int index = item.Value;
                                T t = (T)Activator.CreateInstance(typeof(T));
                                t.Init(this.data, ref index);
                                data[item.Key]= t;
                            }
                        }
                    }
                }
            }
            else if (id_position_dic!=null&&id_position_dic.TryGetValue(id,out  tempDic))
            {
                data = new Dictionary<int, T>();
                dict[id] = data;

                foreach (var item in tempDic)
                {
                    int index = item.Value;
                    T t = (T)Activator.CreateInstance(typeof(T));
                    t.Init(this.data, ref index);
                    data[item.Key] = t;
                }
            }
            return data;
        }
        /// <summary>
        /// Like the single-key version, but flattens every Id's Id2 records into one array in index
        /// order, filling the nested cache along the way before dropping the bytes and index.
        /// </summary>
        public override object GetAll()
        {
            if (array == null)
            {
                if (id_position_dic != null)
                {
                    // This local list shadows the array field, which is assigned from it below.
                    List<T> array = new List<T>();
                    Dictionary<int, T> tempDic = null;
                    T t = null;
                    foreach (KeyValuePair<int, Dictionary<int, int>> pair in id_position_dic)
                    {
                        foreach (KeyValuePair<int, int> pair2 in pair.Value)
                        {                            
                            if (!dict.TryGetValue(pair.Key, out tempDic))
                            {
                                tempDic = new Dictionary<int, T>();
                                dict[pair.Key] = tempDic;
                            }
                            if (!tempDic.TryGetValue(pair2.Key, out t))
                            {
                                t = (T)Activator.CreateInstance(typeof(T));
                                int pos = pair2.Value;
                                t.Init(data, ref pos);
                                tempDic[pair2.Key] = t;
                            }
                            array.Add((T)t);
                        }                        
                    }
                    this.array = array.ToArray();
                    data = null;
                    id_position_dic.Clear();
                    id_position_dic = null;
                }
            }
            return array;
        }
    }

    /// <summary>
    /// Non-generic base so ConfigManager can hold categories of any record type in one dictionary.
    /// </summary>
    public abstract class ACategory
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="isCreateList">是否创建数组 等于true时，会创建配置数组</param>
        public abstract void Load(bool isCreateList);
        public abstract Type ConfigType { get; }
        public abstract IConfig TryGet(int id);
        public abstract object GetAll();
    }

	public abstract class ACategory2
    {
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="isCreateList">是否创建数组 等于true时，会创建配置数组</param>
        public abstract void Load(bool isCreateList);
        public abstract Type ConfigType { get; }
        public abstract IConfig2 TryGet(int id,int id2);
        public abstract object TryGet(int id);
        public abstract object GetAll();
    }

    /// <summary>
    /// Singleton registry mapping each record type to its loaded category; allConfig holds
    /// single-key categories and allConfig2 two-key ones.
    /// </summary>
    public class ConfigManager
    {
        private static ConfigManager instance;
        private readonly Dictionary<Type, ACategory> allConfig;
        private readonly Dictionary<Type, ACategory2> allConfig2;

        public static ConfigManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConfigManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// After Clear, the Get methods that throw on a missing type will throw until Load runs
        /// again.
        /// </summary>
        public void Clear()
        {
            allConfig.Clear();
            allConfig2.Clear();
        }
 
        /// <summary>
        /// Category types loaded when Load is called with isInit true; every other attributed type
        /// waits for a call with isInit false.
        /// </summary>
        private List<Type> initLoad = new List<Type>()
        {
            typeof(PlayerConfigCategory),
            typeof(StoryConfigCategory),
            typeof(CharacterConfigCategory),
            typeof(ConstConfigCategory),
            typeof(ItemConfigCategory),
        };

        /// <summary>
        /// Category types parsed eagerly into arrays; all others load lazily from an offset index.
        /// </summary>
        private List<Type> createList = new List<Type>()
        {
            typeof(NpcIntensifyConfigCategory),
            typeof(NpcStarConfigCategory),
            typeof(CharacterConfigCategory),
            typeof(NpcAppointConfigCategory),
            typeof(StoryConfigCategory),
            typeof(BlockConfigCategory),
            typeof(BuildListConfigCategory),
            typeof(TechnologyConfigCategory),
            typeof(HeroConfigCategory),
            typeof(SkillConfigCategory),
            typeof(PlayerLevelConfigCategory),
            typeof(PlayerConfigCategory),
        };

        public ConfigManager()
        {
            allConfig = new Dictionary<Type, ACategory>();
            allConfig2=new Dictionary<Type, ACategory2>();

        }
        /// <summary>
        /// 加载配置数据
        /// </summary>
        /// <param name="isInit">加载初始配置 true为游戏初始化时加载，false为预加载 </param>
		public void Load(List<Type> types,bool isInit)
        {
            foreach (Type type in types)
            {
                // Types without ConfigAttribute are skipped, so a caller can pass a broad list of
                // candidate types.
                object[] attrs = type.GetCustomAttributes(typeof (ConfigAttribute), false);
                if (attrs.Length == 0)
                {
                    continue;
                }
                // e.g. CharacterConfigCategory loads in the init pass, and eagerly since it is
                // also in createList; a type in neither list loads lazily in the later pass.
                if (isInit)
                {
                    if (!initLoad.Contains(type))
                        continue;
                }
                else
                {
                    if (initLoad.Contains(type))
                        continue;
                }
               
                object obj = Activator.CreateInstance(type);

                ACategory category = obj as ACategory;
                if (category != null)
                {
                    // A failing table is logged and left unregistered, and loading continues with
                    // the next type.
                    try
                    {
                        category.Load(createList.Contains(type));
                        allConfig[category.ConfigType] = category;
                        Debug.Log("Finish Load --- " + category.ConfigType.Name + " --- Config.");

                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("Load Error--- " + category.ConfigType.Name + " --- Config.");
                        Debug.LogError(ex.ToString());
                    }
                    continue;
                }

                ACategory2 category2 = obj as ACategory2;
                if (category2 != null)
                {
                    try
                    {
                        category2.Load(createList.Contains(type));
                        Debug.Log("Finish Load --- " + category2.ConfigType.Name + " --- Config.");
                        allConfig2[category2.ConfigType] = category2;
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("Load Error--- " + category2.ConfigType.Name + " --- Config.");
                        Debug.LogError(ex.ToString());
                    }
                    continue;
                }

                // An attributed type that is neither kind of category stops the whole load.
                throw new Exception($"class: {type.Name} not inherit from ACategory or ACategory2");
            }
        }

        /// <summary>
        /// Throws when the type has no registered category; an unknown id returns null instead.
        /// </summary>
        public T Get<T>(int id) where T : class,IConfig
        {
            
            ACategory category;

            Type type = typeof(T);

            if (!allConfig.TryGetValue(type, out category))
            {
                throw new Exception($"ConfigComponent not found key: {type.FullName}");
            }

            return category.TryGet(id) as T;
        }

        /// <summary>
        /// This untyped lookup returns null both for an unregistered type and for an unknown id.
        /// </summary>
        public IConfig Get(Type type, int id)
        {
            ACategory category;

            if (!allConfig.TryGetValue(type, out category))
            {
                return null;
            }

            return category.TryGet(id);
        }

        /// <summary>
        /// GetAll runs first so a lazy category builds its array; a category registered under T
        /// reports ConfigType T, so the cast to ACategory&lt;T&gt; matches it.
        /// </summary>
        public T[] GetAll<T>() where T : class,IConfig
        {
            ACategory category;
            Type type = typeof(T);
            if (allConfig.TryGetValue(type, out category))
            {
                category.GetAll();
                return (category as ACategory<T>).array;
            }
            throw new Exception($"ConfigComponent not found key: {type.FullName}");
        }

        /// <summary>
        /// Same as GetAll for two-key tables; the array lists the records of all Ids together.
        /// </summary>
        public T[] GetAll2<T>() where T : class,IConfig2
        {
            Type type = typeof(T);
            ACategory2 category2;
            if (allConfig2.TryGetValue(type, out category2))
            {
                category2.GetAll();
                return (category2 as ACategory2<T>).array;
            }
            throw new Exception($"ConfigComponent not found key: {type.FullName}");
        }

        /// <summary>
        /// Returns null rather than throwing when the type is not loaded.
        /// </summary>
        public ACategory GetCategory(Type type)
        {
            ACategory category;

            if (!allConfig.TryGetValue(type, out category))
            {
                return null;
            }
            return category;
        }

        public ACategory2 GetCategory2(Type type)
        {
            ACategory2 category;

            if (!allConfig2.TryGetValue(type, out category))
            {
                return null;
            }
            return category;
        }

        /// <summary>
        /// Two-key lookup: throws for an unregistered type and returns null for a missing pair.
        /// </summary>
        public T Get<T>(int id, int id2) where T : class, IConfig2
        {
            ACategory2 category;

            Type type = typeof(T);

            if (!allConfig2.TryGetValue(type, out category))
            {
                throw new Exception($"ConfigComponent not found key: {type.FullName}");
            }

            return category.TryGet(id, id2) as T;
        }

        /// <summary>
        /// Returns the Id2-to-record map for one Id, or null when the Id has no records; it throws
        /// only for an unregistered type.
        /// </summary>
        public Dictionary<int, T> GetDic<T>(int id) where T : class, IConfig2
        {
            ACategory2 category;

            Type type = typeof(T);

            if (!allConfig2.TryGetValue(type, out category))
            {
                throw new Exception($"ConfigComponent not found key: {type.FullName}");
            }

            return category.TryGet(id) as Dictionary<int, T>;
        }
    }
}
