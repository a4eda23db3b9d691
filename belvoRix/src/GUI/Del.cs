/*
 * Declares a delegate type for parameterless methods returning a String.
 */
using System;

namespace belvoRix.GUI
{
  public delegate String Del();
}
