/*
 * Connects Unity code to an Android Java class and hands results back through C# events.
 * SpasNative.Init creates one GameObject that is kept across scene loads, adds a
 * SpasNativeAndroidInstance to it, and exposes that component through the static Instance
 * property, which stays null until Init has run. PickImage, the country ISO queries and
 * SetClipboard call static Java methods by name and return nothing. The public On handlers of
 * SpasNativeInstance take string results and raise the matching events for subscribers.
 * SpasNativePrefab runs the whole sequence: initialize, issue requests, subscribe, then turn a
 * base64 image string into a texture.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.InteropServices;

namespace PelbeLor.Native
{
    public class SpasNative
    {
        /// <summary>
        /// Set only after the GameObject and component exist, so a second Init call returns early
        /// instead of creating a duplicate object.
        /// </summary>
        private static bool m_isInitialized = false;
        private static SpasNativeInstance m_instance;
        private static GameObject m_go;

        public static SpasNativeInstance Instance
        {
            get { return m_instance; }
        }

        public static void Init()
        {
            if (m_isInitialized == true)
                return;

            m_go = new GameObject("SpasNative");
            // Keeps the object, and with it Instance and its event subscriptions, alive when
            // scenes change.
            GameObject.DontDestroyOnLoad(m_go);
            // Adding the component runs the SpasNativeAndroidInstance constructor, which opens the
            // Java class handle.
            m_instance = m_go.AddComponent<SpasNativeAndroidInstance>();
            m_isInitialized = true;
        }
    }

    internal class SpasNativeAndroidInstance : SpasNativeInstance
    {
        AndroidJavaClass m_javaClass;
        AndroidJavaObject m_javaObject;

        static readonly string m_kJavaClassName = "com.PelbeLor.SpasNative.AndroidBridge";
        /// <summary>
        /// Each override below calls static methods on m_javaClass; this constructor creates that
        /// handle and calls the Java method Test once with the string Success.
        /// </summary>
        public SpasNativeAndroidInstance()
        {
            m_javaClass = new AndroidJavaClass(m_kJavaClassName);
            m_javaClass.CallStatic("Test", "Success");

        }

        public override void PickImage()
        {
            m_javaClass.CallStatic("PickImage");
        }

        public override void GetNetworkContryIso()
        {
            m_javaClass.CallStatic("GetNetworkCountryIso");
        }

        public override void GetSimCountryIso()
        {
            m_javaClass.CallStatic("GetSimCountryIso");
        }

        public override void GetDeviceCountryIso()
        {
            m_javaClass.CallStatic("GetDeviceCountryIso");
        }

        public override void ShareImage(Texture2D image, string strData)
        {
        }

        public override void SetClipboard(string str)
        {
            m_javaClass.CallStatic("SetClipboard", str);
        }
    }

    public abstract class SpasNativeInstance : MonoBehaviour
    {
        public event Action<string> OnPickImageSuccessEvent;
        public event Action<string> OnPickImageFailedEvent;
        public event Action<string> OnNetworkContryIsoEvent;
        public event Action<string> OnSimCountryIsoEvent;
        public event Action<string> OnDeviceCountryIsoEvent;

        public abstract void PickImage();
        public abstract void GetNetworkContryIso();
        public abstract void GetSimCountryIso();
        public abstract void GetDeviceCountryIso();
        public abstract void ShareImage(Texture2D image, string message);
        public abstract void SetClipboard(string str);


        public virtual void OnPickImageSuccess(string strData)
        {
            log(strData);
            // The null check means a result that arrives with no subscriber is dropped without
            // error.
            if (OnPickImageSuccessEvent != null)
                OnPickImageSuccessEvent(strData);
        }

        public virtual void OnPickImageFailed(string code)
        {
            log(code);
            if (OnPickImageFailedEvent != null)
                OnPickImageFailedEvent(code);
        }

        public virtual void OnNetworkCountryIso(string country)
        {
            log("Network Country " + country);
            if (OnNetworkContryIsoEvent != null)
                OnNetworkContryIsoEvent(country);
        }

        public virtual void OnSimCountryIso(string country)
        {
            log("Sim Country " + country);
            if (OnSimCountryIsoEvent != null)
                OnSimCountryIsoEvent(country);
        }

        public virtual void OnDeviceCountryIso(string country)
        {
            log("Device Country " + country);
            if (OnDeviceCountryIsoEvent != null)
                OnDeviceCountryIsoEvent(country);
        }

        protected void log(string log)
        {
        }

        /// <summary>
        /// Reads the whole file into memory and decodes it with LoadImage, which resizes the
        /// texture to the encoded image, so width and height only set the starting size. A missing
        /// file makes ReadAllBytes throw.
        /// </summary>
        public Texture2D LoadImageFromFile(string path, int width, int height, [Optional, DefaultParameterValue(TextureFormat.RGBA32)] TextureFormat format)
        {
            byte[] imageArray;
        
            Texture2D tex = new Texture2D(width, height, format, false);
            imageArray = System.IO.File.ReadAllBytes(path);
            tex.LoadImage(imageArray);
        
            return tex;
        }
    }

    public class SpasNativePrefab : MonoBehaviour
    {
        void Start()
        {
            // Init must come first, because Instance is null before it and the calls below would
            // throw.
            SpasNative.Init();

            SpasNative.Instance.SetClipboard("please save text");
            SpasNative.Instance.GetSimCountryIso();
            SpasNative.Instance.GetNetworkContryIso();

            // Subscribes before calling PickImage, so the handler is already attached when the
            // request starts.
            SpasNative.Instance.OnPickImageSuccessEvent += OnPickImage;
            SpasNative.Instance.PickImage();
        }

        public void OnPickImage(string strData)
        {
            // Looks up a scene object named RawImage; if none exists, Find returns null and
            // GetComponent throws.
            RawImage rawImage = GameObject.Find("RawImage").GetComponent<RawImage>();
            Texture2D texture = new Texture2D(300, 300, TextureFormat.ARGB32, false);
            // The string must be base64, or FromBase64String throws a FormatException; LoadImage
            // then replaces the 300 by 300 starting size with the size of the decoded image.
            texture.LoadImage(Convert.FromBase64String(strData));
            rawImage.texture = texture;

            SpasNative.Instance.ShareImage(texture, "test");
        }

    }

}
