/*
 * Which wheels JCar.HandleMotor drives: front, back or every wheel.
 */
using UnityEngine;

public enum JWheelType { Front, Back, All }
