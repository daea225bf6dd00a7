/*
 * Rebuilds the shop goods list from the server's rows, then raises the event that shows the shop
 * view. Each row's good_id is looked up in the goods config, and that config row supplies the
 * good's ID, name, price, description, icon, buy code and app keys.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CommandGetShopInfoRespone : SingleCommand
{
    public List<Hashtable> ShopData;
    private CommandGetShopInfoRespone()
        : base(CommandPool.ComandType.CommandGetShopInfoRespone)
    { }

    public static CommandGetShopInfoRespone GetInstance(List<Hashtable> ShopData)
    {
        CommandGetShopInfoRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetShopInfoRespone) as CommandGetShopInfoRespone;
        if (command == null)
        {
            command = new CommandGetShopInfoRespone();
        }
        command.ShopData = ShopData;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        // The list is cleared first, so it holds exactly one good per row, in row order.
        ModelManager.Instance.ShopModel.Goods.Clear();
        for (int i = 0; i < ShopData.Count; i++)
        {
            Hashtable theGood = ShopData[i];
            GoodData good = new GoodData();
            // FirstOrDefault takes the first config row with that ID and yields null when none
            // match. A row without good_id throws on ToString.
            GoodConfigData itemData = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault(item=>item.ID == theGood["good_id"].ToString());
            if (itemData != null)
            {
                // Config IDs are strings, so this int.Parse needs the matched ID to be numeric.
                good.ID = int.Parse(itemData.ID);
                good.Name = itemData.Name;
                good.Price = itemData.PriceIcon;
                good.Desc = itemData.Desc;
                good.IconName = itemData.IconName;
                good.BuyID = itemData.BuyCode;
                good.AppID = itemData.AppID;
                good.AppKey = itemData.AppKey;
            }
            else
            {
                // An unmatched row still adds a good, with ID 1 and the PropChaoren text in each
                // display field. BuyID, AppID and AppKey are left unset.
                good.ID = 1;
                good.Name = "PropChaoren";
                good.Price = "PropChaoren";
                good.Desc = "PropChaoren";
                good.IconName = "PropChaoren";
            }
          
            ModelManager.Instance.ShopModel.Goods.Add(good);
        }
        RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ShopFragment);
        base.Excute();
    }
}
