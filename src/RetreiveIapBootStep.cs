/*
 * Boot step that loads the store items, then asks the game logic service for IAP info, and passes
 * the store controller only the items that have info. Run yields every frame until that succeeds.
 * If either request fails, an error popup's retry calls RetrieveItems again. Because the items are
 * cached, a retry after a game-logic failure skips the store fetch.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

public class RetreiveIapBootStep : BaseBootStep
{
    private bool _done;

    private StoreController _storeController;
    private IEnumerable<IAPItem> _items;

    public override IEnumerator Run()
    {
        _storeController = Object.FindObjectOfType<StoreController>();

        RetrieveItems();

        while (!_done)
        {
            yield return null;
        }
    }

    private void RetrieveItems()
    {
        if (_items == null)
        {
            _storeController.StoreService.RetrieveItems((result, items) =>
            {
                if (result == StoreServiceResult.Succeeded)
                {
                    _items = items;
                    RetrieveIAPInfos(_items);
                }
                else
                {
                    ConnectionPopupHandler.ShowGameServicesError(
                        () => RetrieveItems(),
                        ConnectionPopupHandler.IAPServiceErrorCode,
                        false
                        );
                }
            });
        }
        else
        {
            RetrieveIAPInfos(_items);
        }
    }

    private void RetrieveIAPInfos(IEnumerable<IAPItem> items)
    {
        ServiceLocator.Get<IGameLogicService>().RetrieveIAPInfo(items, (logicResult, iapInfos) =>
        {
            if (logicResult == GameLogicResult.Success)
            {
                // Keeps an item only if some info has its Id: for items A, B and C with info for A
                // and C, the controller gets A and C.
                _storeController.OnIapItemsReceived(items.Where(i => iapInfos.Any(j => j.Item_id == i.Id)).ToList());
                // Only this success path ends the waiting loop in Run.
                _done = true;
            }
            else
            {
                ConnectionPopupHandler.ShowGameServicesError(
                    () => RetrieveItems(),
                    ConnectionPopupHandler.IAPGameLogicErrorCode,
                    false
                );
            }
        });
    }
}
