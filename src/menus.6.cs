using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class menus : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
