/*
 * Wraps Newtonsoft.Json serialization and deserialization so that failures come back as fallback
 * values instead of exceptions. It also provides a plain text-file write for saving the resulting
 * JSON.
 */
using System;
using Newtonsoft.Json;
using System.IO;

namespace PELRIMEX.Tools
{
    public class JsonUtils
    {
        /// <summary>
        /// 将对象序列化为JSON格式
        /// </summary>
        /// <param name="jsonObject">对象</param>
        /// <returns>json字符串</returns>
        public static string ToJsonString(object jsonObject)
        {
            // A serialization exception yields an empty string instead of propagating.
            try
            {
                return JsonConvert.SerializeObject(jsonObject);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static object ToObject(string jsonString, Type type)
        {
            object temp = null;
            try
            {
                temp = JsonConvert.DeserializeObject(jsonString, type);//此方法也可反序列化ArrayList
            }
            catch (Exception)
            { }
            // A parse failure and a JSON literal null both leave temp null. The fallback then
            // builds a fresh instance, which needs the type to have a public parameterless
            // constructor.
            if (temp == null)
                temp = Activator.CreateInstance(type);
            return temp;
        }

        public static bool WirteJsonFile(string fp,string strJson)
        {
            // Overwrites any existing file. I/O exceptions propagate, so true is returned only
            // after a successful write.
            File.WriteAllText(fp, strJson);
            return true;
        }

        /// <summary>
        /// 解析JSON字符串生成对象实体
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="jsonString">json字符串</param>
        /// <returns>对象实体</returns>
        public static T ToObject<T>(string jsonString)
        {
            T obj = default(T);
            MemoryStream stream = null;
            try
            {
                // Any exception leaves obj at default(T), which is null for reference types.
                obj = JsonConvert.DeserializeObject<T>(jsonString);//此方法也可反序列化ArrayList
            }
            catch
            { }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return obj;
        }
    }
}
