/*
 * Cancel and OK button titles, each with an optional callback.
 */
using System;

public class AlertViewOptions
{
  public string cancelButtonTitle;
  public string okButtonTitle;

  public Action cancelButtonDelegate = null;
  public Action okButtonDelegate = null;
}
