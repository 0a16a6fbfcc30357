/* Stand-in for the iOS native side of Hive (the store, local notifications and Game Center), built
 * into the library that DllImport("__Internal") loads. It is a store that answers unpaid: a
 * purchase is cancelled and a restore finds nothing, unless a test's own call sets it paid; product
 * details carry only the prices a test's call gave. As on the device, answers come later, on the
 * main thread: they wait here until the host delivers them between frames. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*StringResponseHandler)(int reqestId, const char *message);

#define MAX_ANSWERS 64
#define MAX_PRODUCTS 32
#define MESSAGE_SIZE 4096

typedef struct {
	StringResponseHandler callback; /* NULL: a message for the device log */
	int requestId;
	char *message;
} Answer;

typedef struct {
	char id[128];
	float price;
	char formattedPrice[32];
	char currencyCode[8];
	char currencySymbol[8];
} Product;

static Answer answers[MAX_ANSWERS];
static int answerCount;
static int nextRequestId;
static StringResponseHandler deviceLog;

static int logLevel;
static int localReceiptVerifier;
static int itunesReceiptVerifier;
static int paid;
static Product products[MAX_PRODUCTS];
static int productCount;
static char owned[MAX_PRODUCTS][128];
static int ownedCount;

static void post(StringResponseHandler callback, int requestId, const char *message)
{
	if (answerCount == MAX_ANSWERS) {
		return;
	}
	answers[answerCount].callback = callback;
	answers[answerCount].requestId = requestId;
	answers[answerCount].message = strdup(message);
	answerCount++;
}

static const Product *findProduct(const char *id)
{
	for (int i = 0; i < productCount; i++) {
		if (strcmp(products[i].id, id) == 0) {
			return &products[i];
		}
	}
	return NULL;
}

int hiveInAppPurchases_getLogLevel(void) { return logLevel; }
void hiveInAppPurchases_setLogLevel(int level) { logLevel = level; }
int hiveInAppPurchases_getEnableLocalReceiptVerifier(void) { return localReceiptVerifier; }
void hiveInAppPurchases_setEnableLocalReceiptVerifier(int value) { localReceiptVerifier = value; }
int hiveInAppPurchases_getEnableItunesReceiptVerifier(void) { return itunesReceiptVerifier; }
void hiveInAppPurchases_setEnableItunesReceiptVerifier(int value) { itunesReceiptVerifier = value; }
int hiveInAppPurchases_canMakePayment(void) { return 1; }

/* Details for the requested ids that have a price; refused (-1) without ids. */
int hiveInAppPurchases_requestProductsDataByIds(const char **ids, int count, StringResponseHandler callback)
{
	if (ids == NULL || count <= 0) {
		return -1;
	}
	int requestId = nextRequestId++;
	char message[MESSAGE_SIZE];
	int length = snprintf(message, sizeof message, "{\"requestId\":%d,\"resultCode\":1,\"data\":[", requestId);
	int first = 1;
	for (int i = 0; i < count; i++) {
		const Product *product = ids[i] ? findProduct(ids[i]) : NULL;
		if (product == NULL || length >= MESSAGE_SIZE - 256) {
			continue;
		}
		length += snprintf(message + length, sizeof message - length,
			"%s{\"productId\":\"%s\",\"price\":%.2f,\"formattedPrice\":\"%s\",\"curCode\":\"%s\",\"curSymb\":\"%s\"}",
			first ? "" : ",", product->id, product->price, product->formattedPrice,
			product->currencyCode, product->currencySymbol);
		first = 0;
	}
	snprintf(message + length, sizeof message - length, "]}");
	post(callback, requestId, message);
	return requestId;
}

/* Cancelled unless set paid; refused (-1) without a product id or quantity. */
int hiveInAppPurchases_purchaseProduct(const char *productId, int quantity, StringResponseHandler callback)
{
	if (productId == NULL || productId[0] == '\0' || strlen(productId) >= 128 || quantity < 1) {
		return -1;
	}
	int requestId = nextRequestId++;
	char message[MESSAGE_SIZE];
	if (paid) {
		if (ownedCount < MAX_PRODUCTS) {
			strcpy(owned[ownedCount++], productId);
		}
		snprintf(message, sizeof message,
			"{\"requestId\":%d,\"resultCode\":1,\"data\":{\"receipt\":\"receipt-%s-%d\"}}",
			requestId, productId, requestId);
	} else {
		snprintf(message, sizeof message, "{\"requestId\":%d,\"resultCode\":2}", requestId);
	}
	post(callback, requestId, message);
	snprintf(message, sizeof message, "Device: store purchase of %s %s", productId, paid ? "paid" : "cancelled");
	post(NULL, 0, message);
	return requestId;
}

/* The ids bought while paid. */
int hiveInAppPurchases_restorePurchases(StringResponseHandler callback)
{
	int requestId = nextRequestId++;
	char message[MESSAGE_SIZE];
	int length = snprintf(message, sizeof message, "{\"requestId\":%d,\"resultCode\":1,\"data\":[", requestId);
	for (int i = 0; i < ownedCount; i++) {
		length += snprintf(message + length, sizeof message - length, "%s\"%s\"", i ? "," : "", owned[i]);
	}
	snprintf(message + length, sizeof message - length, "]}");
	post(callback, requestId, message);
	snprintf(message, sizeof message, "Device: store restores %d purchases", ownedCount);
	post(NULL, 0, message);
	return requestId;
}

void hiveLocalNotifications_requestPermissions(void)
{
	post(NULL, 0, "Device: asks permission for local notifications");
}

void hiveGameCenter_showAchievements(void)
{
	post(NULL, 0, "Device: shows the Game Center achievements list");
}

/* The stand-in's own entries, for the host and the tests. */

void hiveDevice_setLog(StringResponseHandler callback)
{
	deviceLog = callback;
}

/* Hands the answers waiting now to their callbacks; answers these post wait for the next call. */
void hiveDevice_deliverAnswers(void)
{
	Answer waiting[MAX_ANSWERS];
	int count = answerCount;
	memcpy(waiting, answers, sizeof(Answer) * count);
	answerCount = 0;
	for (int i = 0; i < count; i++) {
		StringResponseHandler callback = waiting[i].callback ? waiting[i].callback : deviceLog;
		if (callback) {
			callback(waiting[i].requestId, waiting[i].message);
		}
		free(waiting[i].message);
	}
}

void hiveStore_setPaid(int value)
{
	paid = value;
}

void hiveStore_setProduct(const char *id, float price, const char *formattedPrice,
	const char *currencyCode, const char *currencySymbol)
{
	if (productCount == MAX_PRODUCTS) {
		return;
	}
	Product *product = &products[productCount++];
	snprintf(product->id, sizeof product->id, "%s", id);
	product->price = price;
	snprintf(product->formattedPrice, sizeof product->formattedPrice, "%s", formattedPrice);
	snprintf(product->currencyCode, sizeof product->currencyCode, "%s", currencyCode);
	snprintf(product->currencySymbol, sizeof product->currencySymbol, "%s", currencySymbol);
}

/* Unpaid, no prices, nothing owned, nothing waiting. Request ids go on counting, as the game may
 * still wait for earlier ones. */
void hiveDevice_reset(void)
{
	for (int i = 0; i < answerCount; i++) {
		free(answers[i].message);
	}
	answerCount = 0;
	paid = 0;
	productCount = 0;
	ownedCount = 0;
}
