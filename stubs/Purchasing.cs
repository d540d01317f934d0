// Stand-in for Unity IAP: Product, PurchaseFailureReason and an IAPButton whose store declines every purchase.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id) => this.id = id;
    }

    public class Product
    {
        public ProductDefinition definition { get; }

        public Product(string id) => definition = new ProductDefinition(id);
    }

    public enum PurchaseFailureReason
    {
        UserCancelled,
        PaymentDeclined
    }

    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public UnityEvent<Product> onPurchaseComplete = new UnityEvent<Product>();
        public UnityEvent<Product, PurchaseFailureReason> onPurchaseFailed = new UnityEvent<Product, PurchaseFailureReason>();

        void Start()
        {
            Button button = GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(Purchase);
            }
        }

        void Purchase()
        {
            Debug.Log("Purchase " + productId + ": declined (no store)");
            // Nothing here raises onPurchaseComplete, where a real store raises it when payment
            // succeeds.
            onPurchaseFailed.Invoke(new Product(productId), PurchaseFailureReason.PaymentDeclined);
        }
    }
}
