/*
 * Builds the spree list once, at Awake. For each spree data except free and monthly ones, it adds
 * a copy of the DynamicSpreeItem resource under the grid, gives it its data, and finally lays the
 * grid out.
 */
using UnityEngine;
namespace UI
{
    public class GenerateDynamicSpreeItem : MonoBehaviour
    {

        public static GenerateDynamicSpreeItem instance;
        public UIGrid goGrid;

        void Awake()
        {
            instance = this;
            // Runs in Awake, so DynamicSpreeController.instance and its spreeDatas must already be
            // set.
            GenerateSpreeItem();
        }

        private void GenerateSpreeItem()
        {
            foreach (DynamicSpreeData item in DynamicSpreeController.instance.spreeDatas)
            {
                if (item.costType == SpreeCostType.FreeSpree)
                {
                    continue;
                }
                else if (item.costType == SpreeCostType.MonthSpree)
                {
                    continue;
                }
                else
                {
                    GameObject goSpreeItem = (GameObject)Resources.Load("DynamicSpreeItem");
                    // If the resource cannot be loaded, the item is skipped and the grid ends up
                    // shorter.
                    if (goSpreeItem != null)
                    {
                        DynamicSpreeShow show = NGUITools.AddChild(goGrid.gameObject, goSpreeItem).GetComponent<DynamicSpreeShow>();
                        show.Data = item;
                    }
                }
            }
            goGrid.Reposition();
        }

        /// <summary>
        /// Lets other code lay the grid out again.
        /// </summary>
        public void GridRepostion()
        {
            goGrid.Reposition();
        }

    }
}
