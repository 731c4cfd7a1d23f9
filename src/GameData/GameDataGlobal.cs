/*
 * Entry points for storing play data. _SAVE collects each Container collection as nested
 * dictionaries in a fixed order, then serializes the list with BinaryFormatter. It stores the
 * result Base64-encoded in PlayerPrefs under one key and can also send the raw bytes to cloud
 * save. _LOAD reads that key back and rebuilds Container through _Deserialize, whose binder only
 * admits core-library primitives, strings and generic collections. _INIT (Container.Initialize)
 * must have run before either, since both use its instances.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using System;

// PlayerPrefs 에 호출에 사용한 모든 메모리 자원을
// 관리하므로 별도의 메모리 관리를 할 필요가 없다는 장점.
namespace GameData
{
    public static class GameDataGlobal
    {
        #region 초기화
        public static void _INIT()
        {
            // 플레이 데이터 초기화
            Container.Initialize();
        }

        /// <summary>
        /// The order of this list must match the positions that Container.Deserialize reads.
        /// </summary>
        public static void _SAVE(bool bCloudSave = false)
        {
            // 플레이 데이터 SaveData화 (Serialize() = JSon)
            List<object> SaveListObject = new List<object>
            {
                Container.Score.RequestObject(),
                Container.Chapter.RequestObject(),
                Container.Stage.RequestObject(),
                Container.Mission.RequestObject(),
                Container.Collection.RequestObject(),
                Container.Artifact.RequestObject(),
                Container.Costume.RequestObject()
            };

            BinaryFormatter bf = new BinaryFormatter();

            MemoryStream ms = new MemoryStream();

            bf.Serialize(ms, SaveListObject);

            byte[] SendByteArray = ms.ToArray();

            if (PlayerPrefs.HasKey("GameDataContainer"))
            {
                PlayerPrefs.DeleteKey("GameDataContainer");
            }
            // Base64 turns the binary bytes into text, because PlayerPrefs stores strings here.
            PlayerPrefs.SetString("GameDataContainer", Convert.ToBase64String(SendByteArray));
            PlayerPrefs.Save();

            //구글에서 제공하는 클라우드의 경우 용량 제한이 존재
            //key Value content에 저장
            //string을 byte 형식으로 변경
            //제공받는 것이 txt 뿐이기에 content에는 텍스트 형식만 저장이 가능
            //->string을 byte형식으로 변경한다.
            //SendCloud -> 인스턴스일 때만 호출 가능
            if (bCloudSave)
            {
                // Cloud save is skipped when CloudLogic tests false. When it runs, it receives the
                // unencoded bytes, not the Base64 string.
                var CloudLogic = GameMode.cloudSaveLoad;
                if (CloudLogic)
                {
                    GameCloudSave.CloudSaveData cloudData = new GameCloudSave.CloudSaveData(SendByteArray);
                    CloudLogic.RequestSave(cloudData);
                }
            }
        }

        public static void _LOAD(bool bCloudLoad = false)
        {
            byte[] GetByteArray = null;
            string LoadKey = PlayerPrefs.GetString("GameDataContainer");

            // When the key is missing, GetString returns an empty string, so the bytes stay null
            // and _Deserialize leaves Container as it was.
            if (LoadKey != null && LoadKey != string.Empty)
            {
                GetByteArray = Convert.FromBase64String(LoadKey);
            }

            if (bCloudLoad)
            {
                var CloudLogic = GameMode.cloudSaveLoad;
                if (CloudLogic)
                {
                    // The cloud request is only started here. The local bytes are deserialized
                    // right after it regardless, and this method uses nothing from the cloud.
                    CloudLogic.RequestLoad();
                }
            }
           
            _Deserialize(GetByteArray);

            //Deserialize -> GetByteArray 값이 null일 경우 NewPlayer 생성형식 
        }

        //Import => 객체화 시킴
        public static void _Deserialize(byte[] Bytes)
        {
            if (Bytes != null)
            {
                using (MemoryStream ms = new MemoryStream(Bytes))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The binder is set before Deserialize so that every type named in the stream
                    // is checked before it is created.
                    bf.Binder = new SaveDataBinder();
                    // A binder rejection or a failed cast throws before Container.Deserialize is
                    // reached, leaving Container untouched.
                    List<object> list = (List<object>)bf.Deserialize(ms);
                    Container.Deserialize(list);
                    ms.Close();
                }
            }
        }
        #endregion

        #region 초기화
        public static void _RESET()
        {
            Container.Reset();
            // In-memory data is cleared first, and then every PlayerPrefs key is deleted, not only
            // the save key.
            PlayerPrefs.DeleteAll();
        }
        #endregion
    }

    // 저장 데이터에는 기본 타입과 제네릭 컬렉션만 허용
    sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // With throwOnError false, an unknown name comes back as null and raises the same
            // SerializationException as a disallowed type.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("Unexpected type in save data: " + typeName);
            return type;
        }

        static bool IsAllowed(Type type)
        {
            // Arrays are judged by their element type and generics by every type argument, and
            // then the type itself must come from the core library assembly. For example,
            // List<string> passes, while a List of a game type fails on its argument.
            if (type.IsArray)
                return IsAllowed(type.GetElementType());

            if (type.IsGenericType)
            {
                foreach (Type arg in type.GetGenericArguments())
                {
                    if (!IsAllowed(arg))
                        return false;
                }
            }

            if (type.Assembly != typeof(object).Assembly)
                return false;

            if (type.IsPrimitive || type == typeof(string) || type == typeof(object) || type == typeof(decimal) || type == typeof(DateTime))
                return true;

            // Apart from primitives, string, object, decimal and DateTime, only non-delegate
            // System.Collections.Generic types pass, such as Dictionary<string, object>.
            return type.Namespace == "System.Collections.Generic" && !typeof(Delegate).IsAssignableFrom(type);
        }
    }
}
