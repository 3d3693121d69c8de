/*
 * Abstract config table contract: record type, all records, lookup by one int, and loading.
 */
using System;

namespace Hotfix.Config
{	
    public abstract class ACategory
    {				
        public abstract System.Type ConfigType { get; }
        public abstract object GetAll();
        public abstract IConfig TryGet(int type);
        public abstract void Load(bool isCreateList);
    }
}
