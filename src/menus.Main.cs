/*
 * Adds an empty Main method to the partial menus behaviour.
 */
using System;
using UnityEngine;
public partial class menus : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
