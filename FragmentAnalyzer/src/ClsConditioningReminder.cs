/*
 * Decides whether to prompt for a conditioning run before a method is queued. It counts the
 * non-conditioning runs since the last method with a syringe pump task set to the conditioning
 * solution. The FlowLayoutPanel overload collects the methods of the queue's ctrlMethod controls
 * in order and passes them to the list overload.
 */
using FragmentAnalyzer.MethodClasses;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FragmentAnalyzer
{
  class ClsConditioningReminder
  {
    public static bool TaskUsesConditioningSolution(ctrlTaskBase task)
    {
      // Exact type match, so a subclass of ctrlTaskSyringePump is not checked.
      if (task.GetType() == typeof(ctrlTaskSyringePump))
      {
        ctrlTaskSyringePump pumpTask = (ctrlTaskSyringePump)task;
        if (pumpTask.Solution == TaskTemplates.TaskParms.syringeSolution.Conditioning)
        {
          return true;
        }
      }

      return false;
    }

    public static bool MethodUsesConditioningSolution(clsMethod method)
    {
      foreach (ctrlTaskBase task in method.Tasks)
      {
        if (TaskUsesConditioningSolution(task))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Adding a method that itself uses conditioning solution never prompts. Walking the queue, a
    /// method using the solution resets the count to 0, and other methods except clsMethodCond add
    /// one. Example: start 3, queue [sep, sep, cond-solution, sep] gives 4, 5, 0, 1; with a limit
    /// of 1, 1 &gt; 1 is false, so no reminder.
    /// </summary>
    public static bool ShouldDisplayReminder(clsMethod methodToAdd, List<clsMethod> methodsOnTheQueue, int numberRunsUntilReminder, int numberRunsSinceLastConditioning)
    {
      int numRunsSinceCond = numberRunsSinceLastConditioning;

      if (MethodUsesConditioningSolution(methodToAdd))
      {
        return false;
      }

      foreach (clsMethod method in methodsOnTheQueue)
      {
        if (!MethodUsesConditioningSolution(method) && method.GetType() != typeof(clsMethodCond)) // don't count cond. methods taking place of reminders
        {
          numRunsSinceCond++;
        }

        if (MethodUsesConditioningSolution(method))
        {
          numRunsSinceCond = 0;
        }
      }

      // A limit of 0 disables the reminder.
      if (numberRunsUntilReminder == 0)
        return false;

      if (numRunsSinceCond > numberRunsUntilReminder)
      {
        return true;
      }
      else
      {
        return false;
      }
    }
      /// <summary>
      /// Throws ArgumentException if the panel holds any control other than ctrlMethod.
      /// </summary>
      public static bool ShouldDisplayReminder(clsMethod methodToAdd, FlowLayoutPanel queue, int numberRunsUntilReminder, int numberRunsSinceLastConditioning)
    {
      List<clsMethod> methodsOnTheQueue = new List<clsMethod>();

      for (int i = 0; i < queue.Controls.Count; i++)
      {
        if (queue.Controls[i].GetType() == typeof(ctrlMethod))
        {
          ctrlMethod temp = (ctrlMethod)queue.Controls[i];
          methodsOnTheQueue.Add(temp.Method);
        }
        else
        {
          throw new System.ArgumentException("ConditioningReminder: method queue contains non-ctrlMethod control.");
        }
      }

      return ShouldDisplayReminder(methodToAdd, methodsOnTheQueue, numberRunsUntilReminder, numberRunsSinceLastConditioning);
    }
  }
}
