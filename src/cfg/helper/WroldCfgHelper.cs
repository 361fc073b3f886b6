/*
 * Copies world rule rows into WorldRule's static fields: for each row whose key names a field, the
 * string value is converted to that field's type by DataSynHelper and assigned by reflection. Rows
 * without a matching field are skipped, and an exception from the assignment is logged with its
 * key and value.
 */
using System;
using System.Collections;

//世界规则表helper，把配置值写入WorldRule的同名静态字段
public class WroldCfgHelper : BaseCfgHelper<WroldCfgHelper, WorldCfg>
{
    protected override void Init()
    {
        Hashtable fieldInfoMap = ClassInfo.FileInfoMap(typeof(WorldRule));
        cfgList.ForEach(cfg =>
        {
            if (fieldInfoMap.ContainsKey(cfg.key))
            {
                IFieldFromJson fieldFromJson = (IFieldFromJson)fieldInfoMap[cfg.key];
                object value = DataSynHelper.ToObject(cfg.value, fieldFromJson.GetFiledInfo().FieldType);
                try
                {
                    fieldFromJson.GetFiledInfo().SetValue(cfg.key, value);
                }
                catch (Exception)
                {
                    OutLog.LogError("WorldCfg解析报错,Key:", cfg.key, "，Value:", value);
                }
            }
        });
    }
}
