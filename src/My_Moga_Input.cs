/*
 * Finds the scene object named MogaControllerManager at start, takes its controller manager
 * component, and records whether a controller is connected and whether it is a Moga Pro. It then
 * takes the Moga_Input component from its own GameObject before calling the static controller
 * registration.
 */
using System;
using UnityEngine;
[Serializable]
public class My_Moga_Input : MonoBehaviour
{
    public GameObject mogaControllerObject;
    public Moga_ControllerManager mogaControllerManager;
    public Moga_Input Input;
    public float AxisX;
    public float AxisY;
    public bool Button14;
    public bool isConnected;
    public bool isMogaPro;
    public My_Moga_Input()
    {
    }
    public virtual void Start()
    {
        this.mogaControllerObject = GameObject.Find("MogaControllerManager");
        if (this.mogaControllerObject != null)
        {
            // The Type overload of GetComponent returns a plain Component, so a cast is needed.
            this.mogaControllerManager = (Moga_ControllerManager)this.mogaControllerObject.GetComponent(typeof(Moga_ControllerManager));
        }
        this.isConnected = this.mogaControllerManager.isControllerConnected();
        this.isMogaPro = this.mogaControllerManager.isControllerMogaPro();
        this.Input = (Moga_Input)base.gameObject.GetComponent(typeof(Moga_Input));
        Moga_Input.RegisterMogaController();
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
    }
    public virtual void Main()
    {
    }
}
