using System;
using Boo.Lang.Runtime;
using UnityEngine;
public partial class menus : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
