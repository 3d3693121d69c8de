/*
 * Abstract config table contract keyed by two ints: record type, lookup by both ints or by one,
 * all records, and loading.
 */
using System;

namespace Hotfix.Config
{	
    public abstract class ACategory2
    {				
        public abstract System.Type ConfigType { get; }
        public abstract IConfig2 TryGet(int id, int id2);
        public abstract object TryGet(int id);
        public abstract void Load(bool isCreateList);

        public abstract object GetAll();
    }
}
