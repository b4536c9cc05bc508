/*
 * The add-on's component. Loader.Load adds it to the scene object that it keeps across scene loads.
 */
using UnityEngine;

namespace MiChangShengMod
{
    /// <summary>
    /// 修改器组件
    /// </summary>
    public class MiChangShengTrainer : MonoBehaviour
    {
    }
}
