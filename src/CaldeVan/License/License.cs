/*
 * Declares an internal License class whose only constructor does nothing.
 */
namespace CaldeVan.License {
    internal class License {
        public License() {

        }
    }
}
